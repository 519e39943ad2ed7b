using System.IO;
using System.Windows.Forms;
using PreviewHandlers.Interfaces;
using SystemPreview;

namespace PreviewHandlers.PreviewControls
{
    /// <summary>
    /// A viewer for files that a system renderer draws (preview handler, media player), hosted in
    /// a SystemPreviewHost.
    /// </summary>
    public abstract class SystemRendererPreview : UserControl, IPreviewControl
    {
        private readonly SystemPreviewHost hostContent = new SystemPreviewHost { Name = "hostContent", Dock = DockStyle.Fill };

        protected SystemRendererPreview()
        {
            Controls.Add(hostContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            hostContent.ShowContent(p_objContent, p_strExtension);
        }
    }

    public class PdfPreview : SystemRendererPreview
    {
    }

    public class OfficeFilesPreviewControl : SystemRendererPreview
    {
    }

    public class MediaPreview : SystemRendererPreview
    {
    }
}

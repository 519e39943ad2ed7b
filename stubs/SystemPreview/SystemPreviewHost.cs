// Stand-in for the system renderers that draw PDF, Office and audio/video files on Windows
// (preview handlers, media player). They are not rebuilt: this control only shows the content's
// extension and size in bytes, so the viewers that host it run.
using System.IO;
using System.Windows.Forms;

namespace SystemPreview
{
    public class SystemPreviewHost : UserControl
    {
        private readonly Label lblContent = new Label { Name = "lblContent", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public SystemPreviewHost()
        {
            Controls.Add(lblContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            long lngSize = 0;
            byte[] buffer = new byte[81920];
            for (int read; (read = p_objContent.Read(buffer, 0, buffer.Length)) > 0;)
                lngSize += read;
            lblContent.Text = p_strExtension + " file, " + lngSize + " bytes";
        }
    }
}

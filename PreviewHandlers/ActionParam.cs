using System.IO;
using System.Windows.Forms;

namespace PreviewHandlers
{
    /// <summary>
    /// In-memory content to preview: its extension with the leading dot (".txt") and the content.
    /// </summary>
    public class PreviewParam
    {
        public string m_preview_extension;
        public Stream m_preview_stream;
    }

    /// <summary>
    /// What Preview_Object hands to an action: the content, its file type and the container.
    /// </summary>
    public class ActionParam
    {
        public PreviewParam _PreviewParams;
        public FileType _parFileType;
        public Control _Preview_Container;
    }
}

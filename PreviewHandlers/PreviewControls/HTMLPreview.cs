/*
 * Reads the whole stream as text and sets it as the WebBrowser's document.
 */
using System.IO;
using System.Windows.Forms;
using PreviewHandlers.Interfaces;

namespace PreviewHandlers.PreviewControls
{
    /// <summary>
    /// Shows HTML in a web browser.
    /// </summary>
    public class HTMLPreview : UserControl, IPreviewControl
    {
        private readonly WebBrowser webContent = new WebBrowser { Name = "webContent", Dock = DockStyle.Fill };

        public HTMLPreview()
        {
            Controls.Add(webContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            // Without a byte-order mark, the bytes are read as UTF-8; the reader is not disposed,
            // so the stream is left to the caller.
            webContent.DocumentText = new StreamReader(p_objContent).ReadToEnd();
        }
    }
}

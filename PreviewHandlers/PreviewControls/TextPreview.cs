/*
 * Reads the whole stream as text into a single read-only, scrollable, multi-line text box.
 */
using System.IO;
using System.Windows.Forms;
using PreviewHandlers.Interfaces;

namespace PreviewHandlers.PreviewControls
{
    /// <summary>
    /// Shows text, read-only.
    /// </summary>
    public class TextPreview : UserControl, IPreviewControl
    {
        private readonly TextBox txtContent = new TextBox { Name = "txtContent", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public TextPreview()
        {
            Controls.Add(txtContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            // Without a byte-order mark, the bytes are read as UTF-8; the reader is not disposed,
            // so the caller's stream is not closed here.
            txtContent.Text = new StreamReader(p_objContent).ReadToEnd();
        }
    }
}

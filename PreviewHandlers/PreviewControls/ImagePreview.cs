using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PreviewHandlers.Interfaces;

namespace PreviewHandlers.PreviewControls
{
    /// <summary>
    /// Shows a picture, scaled to fit.
    /// </summary>
    public class ImagePreview : UserControl, IPreviewControl
    {
        private readonly PictureBox picContent = new PictureBox { Name = "picContent", SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill };

        public ImagePreview()
        {
            Controls.Add(picContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            // The image is copied to memory, so it does not depend on the caller's stream staying open.
            MemoryStream objCopy = new MemoryStream();
            p_objContent.CopyTo(objCopy);
            picContent.Image = Image.FromStream(objCopy);
        }
    }
}

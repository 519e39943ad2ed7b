/*
 * Tells whether a toolstrip renderer draws a bottom border. It renders a strip to a bitmap and
 * counts the pixels in its last row that differ from the background.
 */
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.Contacts;
using Xunit;

namespace Tests
{
    public class ToolStripBorderTests
    {
        /// Counts the pixels of the strip's bottom row that differ from its background.
        internal static int BottomEdgeMarks(ToolStripRenderer renderer)
        {
            using (var strip = new ToolStrip { Renderer = renderer, Size = new Size(200, 25), Dock = DockStyle.None })
            using (var bitmap = new Bitmap(200, 25))
            {
                strip.Items.Add(new ToolStripButton("x"));
                strip.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 25));
                // Sampled to the right of the single button, near mid-height. The scan skips five
                // pixels at each end, so 190 pixels are compared.
                Color background = bitmap.GetPixel(190, 12);
                int marks = 0;
                for (int x = 5; x < 195; x++)
                    if (bitmap.GetPixel(x, 24) != background) marks++;
                return marks;
            }
        }

        [Fact]
        public void MySR_DrawsNoBottomBorder()
        {
            // The stock system renderer has to produce marks, which shows the count can detect a
            // border at all.
            Assert.True(BottomEdgeMarks(new ToolStripSystemRenderer()) > 0);
            Assert.Equal(0, BottomEdgeMarks(new MySR()));
        }
    }
}

/*
 * Renders tool strips in the system style but draws no border.
 */
using System.Windows.Forms;

namespace SysPreviewControls.UserControls.Journal
{
    public class MySystemRenderer : ToolStripSystemRenderer
    {
        public MySystemRenderer()
        {
        }

        /// <summary>
        /// The empty body skips the base class's border painting.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}

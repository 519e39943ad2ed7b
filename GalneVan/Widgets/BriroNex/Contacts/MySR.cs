/*
 * Draws tool strips in the standard system style but leaves out their border.
 */
#region "imports"

using System.Windows.Forms;

#endregion

namespace GalneVan.Widgets.BriroNex.Contacts
{
    public class MySR : System.Windows.Forms.ToolStripSystemRenderer {
        public MySR() { }

        /// <summary>
        /// The empty override replaces the base border drawing, so no outline is painted.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //do nothing
        }

    }
}

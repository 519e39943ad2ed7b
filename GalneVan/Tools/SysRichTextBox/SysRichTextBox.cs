/*
 * Subclasses the WinForms RichTextBox with no added members.
 */
namespace GalneVan.Tools.SysRichTextBox
{
    public class SysRichTextBox : System.Windows.Forms.RichTextBox
    {
    }
}

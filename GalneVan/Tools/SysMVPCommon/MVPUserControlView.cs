using System.Windows.Forms;

namespace GalneVan.Tools.SysMVPCommon
{
    /// <summary>
    /// The base of the detail views.
    /// </summary>
    public class MVPUserControlView : UserControl
    {
    }
}

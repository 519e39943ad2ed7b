using System.IO;

namespace PreviewHandlers.Interfaces
{
    /// <summary>
    /// A viewer control: shows the content it is handed, of a file with the given extension.
    /// </summary>
    public interface IPreviewControl
    {
        void ShowContent(Stream p_objContent, string p_strExtension);
    }
}

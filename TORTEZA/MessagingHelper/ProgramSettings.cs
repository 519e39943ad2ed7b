using System.Drawing;
using System.IO;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Options of the RTF parsing and interpreting steps; every option is off by default.
    /// </summary>
    public class ProgramSettings
    {
        public bool LogParser { get; set; }
        public string LogDirectory { get; set; } = Path.GetTempPath();
        public bool SaveImage { get; set; }
        public string DestinationDirectory { get; set; } = Path.GetTempPath();
        public Color? ImageBackgroundColor { get; set; }
        public bool ExtendedImageScale { get; set; }

        /// <summary>
        /// The path of a file in the given directory whose name ends with the given extension.
        /// </summary>
        public string BuildDestinationFileName(string p_directory, string p_extension)
        {
            return Path.Combine(p_directory, "MailManipulator" + p_extension);
        }
    }
}

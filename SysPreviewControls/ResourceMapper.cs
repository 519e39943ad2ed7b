/*
 * Keeps the process-wide language used by every ResourceFetcher lookup, seeded from configuration,
 * and public constants that ResourceFetcher.GetStringValue can find by name.
 */
using System.Configuration;

namespace SysPreviewControls
{
    /// Holds the selected language and the resource names of the detail views.
    public class ResourceMapper
    {
        /// <summary>
        /// Read from the Language app setting when the type is first used; if that key is absent
        /// the language is null until SetLanguage runs.
        /// </summary>
        private static string str_SelectedLanguage = ConfigurationManager.AppSettings["Language"];

        /// <summary>
        /// Each constant's value equals its name, so resolving one by name yields that same key.
        /// </summary>
        public const string DETAILCALENDARVIEW_LBLSUBJECT = "DETAILCALENDARVIEW_LBLSUBJECT";
        public const string DETAILCALENDARVIEW_LBLENDTIME = "DETAILCALENDARVIEW_LBLENDTIME";
        public const string DETAILCALENDARVIEW_LBLRECURRENCE = "DETAILCALENDARVIEW_LBLRECURRENCE";
        public const string DETAILCALENDARVIEW_LBLATTACHMENT = "DETAILCALENDARVIEW_LBLATTACHMENT";
        public const string DETAILCALENDARVIEW_LBLLOCATION = "DETAILCALENDARVIEW_LBLLOCATION";
        public const string DETAILCALENDARVIEW_CHECKBOX_ALLDAYEVENT = "DETAILCALENDARVIEW_CHECKBOX_ALLDAYEVENT";
        public const string DETAILCALENDARVIEW_LBL_HEADER_TAG = "DETAILCALENDARVIEW_LBL_HEADER_TAG";
        public const string DETAILCALENDARVIEW_LABEL_FOLDERPATH = "DETAILCALENDARVIEW_LABEL_FOLDERPATH";
        public const string DETAILCALENDARVIEW_LBLSTARTTIME = "DETAILCALENDARVIEW_LBLSTARTTIME";

        public static string SelectedLanguage
        {
            get { return str_SelectedLanguage; }
            set { str_SelectedLanguage = value; }
        }
    }
}

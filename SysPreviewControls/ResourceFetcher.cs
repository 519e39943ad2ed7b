/*
 * Looks up localized display strings through one shared ClassResourceManager, passing the language
 * held in ResourceMapper.SelectedLanguage, so SetLanguage changes the result of every later lookup
 * in the process. GetString hands the key straight to the manager. GetStringValue first turns the
 * name into the value of a same-named public field on ResourceMapper by reflection, and falls back
 * to the name itself when the lookup yields nothing. The nested classes expose one static property
 * per header or label. Most getters do a fresh GetString lookup on every read, so nothing is
 * cached and a language switch shows at once.
 */
using System;
using System.Reflection;
using SYSLocalLibrary;

namespace SysPreviewControls
{
    /// Public GetString Function Which takes ResourceName as 
    /// the parameter and Returns the equivalent resource from the Resource File.
    public class ResourceFetcher
    {
        private string CLASS_NAME = "ResourceFetcher";
        /// <summary>
        /// Created once when the class is first used and shared by every lookup. Its base name
        /// repeats the namespace on both sides of the dot, giving
        /// "SysPreviewControls.SysPreviewControls", and it is handed the assembly that contains
        /// this class.
        /// </summary>
        public static ClassResourceManager LocalManager = new ClassResourceManager(typeof(ResourceFetcher).Namespace + "." + typeof(ResourceFetcher).Namespace, typeof(ResourceFetcher).Assembly); 
        /// <summary>
        /// Returns the manager's result for the key unchanged, in the selected language; unlike
        /// GetStringValue it has no fallback, so whatever the manager gives for a missing key
        /// reaches the caller.
        /// </summary>
        public static string GetString(string p_name)
        {
            string rtnVal = LocalManager.GetString(p_name, ResourceMapper.SelectedLanguage);
            return rtnVal;
        } //--- Eof GetString() ---\\

        /// <summary>
        /// Writes the static setting on ResourceMapper, so it affects all callers and every nested
        /// property read afterwards, not just this class.
        /// </summary>
        public static void SetLanguage(string Language)
        {
            ResourceMapper.SelectedLanguage = Language;
        }

        /// This Method takes a resource name as input and returns the string which is assigned to it. 
        /// Logic: If the input resource name is B244, search for the fieldname B244 in our class ResourceMapper
        /// and fetch the assigned string from resource file and if not there, return the input name so that developer 
        /// will be able to find it directly. 
        public static string GetStringValue(string p_name)
        {
            // tryGetFieldValue yields the field's value or an empty string, and that becomes the
            // key; for DETAILCALENDARVIEW_LBLSUBJECT the constant's value equals its name, so the
            // key passed on is the same text.
            string rtnVal = LocalManager.GetString(tryGetFieldValue(p_name), ResourceMapper.SelectedLanguage);
            // Null counts the same as empty here, which also covers a name that matched no field
            // and so was looked up with an empty key.
            if (string.IsNullOrEmpty(rtnVal)) return p_name; else return rtnVal;
        }

        /// <summary>
        /// Resolves a field name to its value as a string and never throws: any failure, including
        /// a null name rejected by GetField, ends in string.Empty.
        /// </summary>
        protected static string tryGetFieldValue(string p_fieldName)
        {
            ResourceMapper objToObtainFieldValue = null;
            string rtnFieldValue = string.Empty;
            try
            {
                // An instance is made for GetValue, though for the static constants on
                // ResourceMapper GetValue ignores the object.
                objToObtainFieldValue = new ResourceMapper();
                // GetField with only a name searches public static and instance fields and matches
                // case-sensitively, so DETAILCALENDARVIEW_LBLENDTIME is found but a lower-case
                // spelling of it gives null.
                FieldInfo fInfoFiledToObtainVal = objToObtainFieldValue.GetType().GetField(p_fieldName);
                if (null != fInfoFiledToObtainVal && string.Equals(p_fieldName, fInfoFiledToObtainVal.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Convert.ToString turns a null field value into an empty string, so the
                    // result is never null.
                    rtnFieldValue = Convert.ToString(fInfoFiledToObtainVal.GetValue(objToObtainFieldValue));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                objToObtainFieldValue = null;
            }
            return rtnFieldValue;
        }

        /// Provides resourse keys for Calender Header items.
        internal class CalendarOtherProperty
        {
            /// <summary>
            /// This subject header reads the TASK_HEADER_SUBJECT key, so it shows the same text as
            /// TaskOtherProperty.TASK_HEADER_SUBJECT; the other calendar headers use
            /// CALENDAR_HEADER_ keys matching their property names.
            /// </summary>
            internal static string CALENDAR_HEADER_SUBJECT
            {
                get { return GetString("TASK_HEADER_SUBJECT"); }
            }
            internal static string CALENDAR_HEADER_LOCATION
            {
                get { return GetString("CALENDAR_HEADER_LOCATION"); }
            }
            internal static string CALENDAR_HEADER_START_TIME
            {
                get { return GetString("CALENDAR_HEADER_START_TIME"); }
            }
            internal static string CALENDAR_HEADER_END_TIME
            {
                get { return GetString("CALENDAR_HEADER_END_TIME"); }
            }
            internal static string CALENDAR_HEADER_RECURRENCE
            {
                get { return GetString("CALENDAR_HEADER_RECURRENCE"); }
            }
            internal static string CALENDAR_HEADER_ATTACHMENT
            {
                get { return GetString("CALENDAR_HEADER_ATTACHMENT"); }
            }
            internal static string CALENDAR_HEADER_ALLDAYEVENT
            {
                get { return GetString("CALENDAR_HEADER_ALLDAYEVENT"); }
            }
            internal static string CALENDAR_HEADER_TAG_LIST
            {
                get { return GetString("CALENDAR_HEADER_TAG_LIST"); }
            }
        } // <------ Eof CalendarOtherProperty ----->
        /// Provides resourse keys for Journal Header items.
        internal class JournalOtherProperty
        {
            /// <summary>
            /// Each journal property passes a key spelled exactly like its own name; the literal,
            /// not the property name, is what the manager receives, so renaming one without the
            /// other changes the lookup.
            /// </summary>
            internal static string JOURNAL_LABEL
            {
                get { return GetString("JOURNAL_LABEL"); }
            }
            internal static string JOURNAL_HEADER_SUBJECT
            {
                get { return GetString("JOURNAL_HEADER_SUBJECT"); }
            }
            internal static string JOURNAL_HEADER_CATEGORY
            {
                get { return GetString("JOURNAL_HEADER_CATEGORY"); }
            }
            internal static string JOURNAL_HEADER_ENTRY
            {
                get { return GetString("JOURNAL_HEADER_ENTRY"); }
            }
            internal static string JOURNAL_HEADER_START
            {
                get { return GetString("JOURNAL_HEADER_START"); }
            }
            internal static string JOURNAL_HEADER_CONTACT
            {
                get { return GetString("JOURNAL_HEADER_CONTACT"); }
            }
            internal static string JOURNAL_HEADER_ATTACH
            {
                get { return GetString("JOURNAL_HEADER_ATTACH"); }
            }
            internal static string JOURNAL_HEADER_COMPANY
            {
                get { return GetString("JOURNAL_HEADER_COMPANY"); }
            }
            internal static string JOURNAL_HEADER_DURATION
            {
                get { return GetString("JOURNAL_HEADER_DURATION"); }
            }
        }// <------ Eof JournalOtherProperty ----->
        /// Provides resourse keys for Task Header items.
        internal class TaskOtherProperty
        {
            /// <summary>
            /// These getters go through GetString, not GetStringValue, so a key absent from the
            /// resources yields whatever the manager returns rather than the key name.
            /// </summary>
            internal static string TASK_HEADER_SUBJECT
            {
                get { return GetString("TASK_HEADER_SUBJECT"); }
            }
            internal static string TASK_HEADER_START_DATE
            {
                get { return GetString("TASK_HEADER_START_DATE"); }
            }
            internal static string TASK_HEADER_STATUS
            {
                get { return GetString("TASK_HEADER_STATUS"); }
            }
            internal static string TASK_HEADER_DUE_DATE
            {
                get { return GetString("TASK_HEADER_DUE_DATE"); }
            }
            internal static string TASK_HEADER_PRIORITY
            {
                get { return GetString("TASK_HEADER_PRIORITY"); }
            }
            internal static string TASK_HEADER_PERCENT_COMPLETE
            {
                get { return GetString("TASK_HEADER_PERCENT_COMPLETE"); }
            }
            internal static string TASK_HEADER_REMINDER
            {
                get { return GetString("TASK_HEADER_REMINDER"); }
            }
            internal static string TASK_HEADER_OWNER
            {
                get { return GetString("TASK_HEADER_OWNER"); }
            }
            internal static string TASK_HEADER_RECURRENCE
            {
                get { return GetString("TASK_HEADER_RECURRENCE"); }
            }
            internal static string TASK_HEADER_ATTACHMENTS
            {
                get { return GetString("TASK_HEADER_ATTACHMENTS"); }
            }
        } // <------ Eof TaskOtherProperty ----->

        /// Provides resourse keys for Contact Header items.
        internal class ContactProperty
        {
            /// <summary>
            /// The keys mix CONTACT_ and LBL_ prefixes with LABEL1, and spellings such as
            /// CONTACT_BUSINESSS_PHONE and the LABLE suffix are part of the key text itself.
            /// </summary>
            internal static string CONTACT_NAME
            {
                get { return GetString("CONTACT_NAME"); }
            }
            internal static string CONTACT_NICKNAME
            {
                get { return GetString("CONTACT_NICKNAME"); }
            }
            internal static string CONTACT_BIRTH
            {
                get { return GetString("CONTACT_BIRTH"); }
            }
            internal static string CONTACT_SPOUSE
            {
                get { return GetString("CONTACT_SPOUSE"); }
            }
            internal static string CONTACT_ANNIVERSARY
            {
                get { return GetString("CONTACT_ANNIVERSARY"); }
            }
            internal static string CONTACT_PRIMARY_PHONE
            {
                get { return GetString("CONTACT_PRIMARY_PHONE"); }
            }
            internal static string CONTACT_CELL_PHONE
            {
                get { return GetString("CONTACT_CELL_PHONE"); }
            }
            internal static string CONTACT_PAGER_PHONE
            {
                get { return GetString("CONTACT_PAGER_PHONE"); }
            }
            internal static string CONTACT_HOME_PHONE
            {
                get { return GetString("CONTACT_HOME_PHONE"); }
            }
            internal static string CONTACT_BUSINESSS_PHONE
            {
                get { return GetString("CONTACT_BUSINESSS_PHONE"); }
            }
            internal static string CONTACT_HOME_ADDR
            {
                get { return GetString("CONTACT_HOME_ADDR"); }
            }
            internal static string CONTACT_BUSINESS_ADDR
            {
                get { return GetString("CONTACT_BUSINESS_ADDR"); }
            }
            internal static string CONTACT_OTHER
            {
                get { return GetString("CONTACT_OTHER"); }
            }
            internal static string CONTACT_NOTE_LABLE
            {
                get { return GetString("CONTACT_NOTE_LABLE"); }
            }
            internal static string CONTACT_ADDRESS_LABLE
            {
                get { return GetString("CONTACT_ADDRESS_LABLE"); }
            }
            internal static string CONTACT_EMAILS_LABLE
            {
                get { return GetString("CONTACT_EMAILS_LABLE"); }
            }
            internal static string CONTACT_PERSONAL_LABLE
            {
                get { return GetString("CONTACT_PERSONAL_LABLE"); }
            }
            internal static string CONTACT_CONTACT_LABLE
            {
                get { return GetString("CONTACT_CONTACT_LABLE"); }
            }
            internal static string LBL_NUMBER_POSTAL_ADDRESS  
            {
                get { return GetString("LBL_NUMBER_POSTAL_ADDRESS"); }
            }
            internal static string LBL_MEMBER
            {
                get { return GetString("LBL_MEMBER"); }
            }
            internal static string LBL_KIND
            {
                get { return GetString("LBL_KIND"); }
            }
            internal static string LBL_UID
            {
                get { return GetString("LBL_UID"); }
            }
            internal static string LABEL1
            {
                get { return GetString("LABEL1"); }
            }
            internal static string LBL_MANAGER
            {
                get { return GetString("LBL_MANAGER"); }
            }
            internal static string LBL_FBURL
            {
                get { return GetString("LBL_FBURL"); }
            }
            internal static string LBL_REV
            {
                get { return GetString("LBL_REV"); }
            }
            internal static string LBL_ASSISTANT
            {
                get { return GetString("LBL_ASSISTANT"); }
            }
            internal static string LBL_PHOTOURL
            {
                get { return GetString("LBL_PHOTOURL"); }
            }
            internal static string LBL_ROLE
            {
                get { return GetString("LBL_ROLE"); }
            }
        }

        /// Provides resourse keys for Extra Contact Header items.
        internal class ExtraContactType
        {
            /// <summary>
            /// Its properties are public, but the class is internal, so they are still reachable
            /// only inside this assembly.
            /// </summary>
            public static string Car_Phone
            {
                get { return GetString("Car_Phone"); }
            }
            public static string Phone
            {
                get { return GetString("Phone"); }
            }
            public static string Fax
            {
                get { return GetString("Fax"); }
            }
            public static string Home_Fax
            {
                get { return GetString("Home_Fax"); }
            }
            public static string Work_Fax
            {
                get { return GetString("Work_Fax"); }
            }
            /// <summary>
            /// Returns a fixed literal with no resource lookup, so this label stays the same
            /// whichever language is selected.
            /// </summary>
            public static string ISDN
            {
                get { return "ISDN"; }
            }
            public static string Pref
            {
                get { return GetString("Pref"); }
            }
            public static string Assistant_Phone
            {
                get { return GetString("Assistant_Phone"); }
            }
            public static string Company_Phone
            {
                get { return GetString("Company_Phone"); }
            }
            public static string Callback_Phone
            {
                get { return GetString("Callback_Phone"); }
            }
            public static string Radio_Phone
            {
                get { return GetString("Radio_Phone"); }
            }
            /// <summary>
            /// Also a fixed literal that SetLanguage does not affect.
            /// </summary>
            public static string TTYTDD
            {
                get { return "TTYTDD"; }
            }
        }
    } // <-------- eof class  ResourceFetcher ----->
}

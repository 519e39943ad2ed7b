/*
 * Holds one mail message's subject, addresses, date, attachment, body and tag text as public
 * strings that callers fill in directly after construction.
 */
namespace MailPreview
{
    class MailProperty
    {
        public string StrSubject;
        public string StrTo;
        public string StrCc;
        public string StrFrom;
        public string StrDate;
        public string StrAttachment;
        public string StrBody;
        public string strTag;
        /// <summary>
        /// Sets every field to an empty string, so a field that is never assigned reads as empty
        /// rather than null.
        /// </summary>
        public MailProperty()
        {
            StrSubject = string.Empty;
            StrTo = string.Empty;
            StrCc = string.Empty;
            StrFrom = string.Empty;
            StrDate = string.Empty;
            StrAttachment = string.Empty;
            StrBody = string.Empty;
            strTag = string.Empty;
        }
    }
}

using System;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// The hash algorithms a fingerprint can be made with.
    /// </summary>
    public enum enum_hash
    {
        MD5,
        SHA1,
        SHA256
    }

    /// <summary>
    /// The file-system properties of a document that its fingerprint is made of.
    /// </summary>
    public class MetaDataProperties
    {
        public string FileName { get; set; }
        public long Size { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public DateTime LastAccessTimeDate { get; set; }
    }
}

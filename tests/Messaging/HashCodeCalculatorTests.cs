/*
 * Checks HashCodeCalculator against digests the tests compute themselves: H hashes the exact field
 * string a fingerprint method is expected to build, so each test spells out field order, trimming,
 * apostrophe doubling, date format, attachment-name joining and which body form is taken. Pick
 * chooses the MD5, SHA-1 or SHA-256 variant of a method, so one theory checks all three. File
 * hashing is checked against digests of bytes held in memory, along with the release of the file
 * and the results for a missing file. Fixed-field fingerprints usually end with the hex digest of
 * the trimmed body appended before the whole string is hashed again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.Messaging
{
    public class HashCodeCalculatorTests
    {
        private readonly HashCodeCalculator calculator = new HashCodeCalculator();

        /// The digest of the UTF-8 bytes of a string, as upper-case hex; empty for an empty input.
        private static string H(enum_hash algorithm, string input)
        {
            // Empty and null input give an empty string and not the digest of no bytes, matching
            // the calculator's string hashes checked in
            // StringHashes_AreUpperCaseHexOfTheUtf8Bytes.
            if (string.IsNullOrEmpty(input)) return string.Empty;
            return Hex(Hasher(algorithm).ComputeHash(Encoding.UTF8.GetBytes(input)));
        }

        private static HashAlgorithm Hasher(enum_hash algorithm)
        {
            switch (algorithm)
            {
                case enum_hash.MD5: return MD5.Create();
                case enum_hash.SHA1: return SHA1.Create();
                // Every value other than MD5 and SHA1 falls to SHA-256.
                default: return SHA256.Create();
            }
        }

        /// <summary>
        /// BitConverter writes upper-case pairs joined by dashes, such as "90-01-50"; removing the
        /// dashes gives "900150".
        /// </summary>
        private static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", "");

        private static T Pick<T>(enum_hash algorithm, T md5, T sha1, T sha256) =>
            algorithm == enum_hash.MD5 ? md5 : algorithm == enum_hash.SHA1 ? sha1 : sha256;

        private static List<Attachment> Attachments(params string[] names) =>
            names.Select(n => new Attachment { FileName = n }).ToList();

        /// <summary>
        /// Start has non-zero seconds, so it appears unchanged in every fingerprint; End lies on a
        /// full minute.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2021, 3, 7, 9, 5, 2);
        private static readonly DateTime End = new DateTime(2021, 3, 7, 10, 30, 0);

        private class Sample
        {
            public string First { get; set; }
            public string Second { get; set; }
            /// <summary>
            /// Never set, so it stays null.
            /// </summary>
            public string Empty { get; set; }
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void getHash_JoinsNamedPropertiesInListOrder(enum_hash algorithm)
        {
            var sample = new Sample { First = "ab", Second = "c" };
            var list = new List<string> { "Second", "Missing", "Empty", "first", "First" };

            // Only Second then First add anything, giving "c" + "ab" = "cab": Missing names no
            // property, Empty is null, and "first" does not match First because of its case.
            Assert.Equal(H(algorithm, "cab"), calculator.getHash(sample, list, algorithm));
        }

        [Theory]
        [InlineData(100)]
        [InlineData(10240000 + 777)]
        public void FileHashes_MatchTheWholeFilesDigestsAndReleaseTheFile(int size)
        {
            string path = Path.GetTempFileName();
            try
            {
                var bytes = new byte[size];
                new Random(size).NextBytes(bytes);
                File.WriteAllBytes(path, bytes);

                // A dictionary of upper-case hex digests keyed by algorithm.
                var all = calculator.ComputeAllHashForFile(path);
                foreach (enum_hash algorithm in new[] { enum_hash.MD5, enum_hash.SHA1, enum_hash.SHA256 })
                {
                    // getHash returns hex, ComputeHashForFile returns raw bytes and the dictionary
                    // holds hex; all three must equal the digest of the bytes written.
                    string expected = Hex(Hasher(algorithm).ComputeHash(bytes));
                    Assert.Equal(expected, calculator.getHash(path, algorithm));
                    Assert.Equal(expected, Hex(calculator.ComputeHashForFile(path, algorithm)));
                    Assert.Equal(expected, all[algorithm]);
                }
                // Opening with FileShare.None throws if the calculator still holds the file open,
                // so this passes only when every call above closed it.
                new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                // Runs even when an assertion fails, so no temp file is left behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void FileHashes_OfAMissingFileAreEmpty()
        {
            // A random name in the temp folder, so no such file exists.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // A missing file throws nothing: getHash gives an empty string, ComputeHashForFile
            // null and ComputeAllHashForFile an empty dictionary.
            Assert.Equal(string.Empty, calculator.getHash(path, enum_hash.MD5));
            Assert.Null(calculator.ComputeHashForFile(path, enum_hash.SHA1));
            Assert.Empty(calculator.ComputeAllHashForFile(path));
        }

        [Fact]
        public void StringHashes_AreUpperCaseHexOfTheUtf8Bytes()
        {
            // The standard digests of "abc" in upper-case hex, so the UTF-8 bytes are hashed with
            // no salt or prefix.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", calculator.createMD5Hash("abc"));
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", calculator.CreateSHA1Hash("abc"));
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", calculator.CreateSHA256Hash("abc"));
            Assert.Equal(string.Empty, calculator.createMD5Hash(string.Empty));
            Assert.Equal(string.Empty, calculator.CreateSHA256Hash(null));
        }

        /// <summary>
        /// Padded sender, subject and HTML body test trimming; the apostrophe tests quoting; the
        /// attachment name "b-" tests how a trailing dash is treated.
        /// </summary>
        private static Mail SampleMail() => new Mail
        {
            SenderEmailAddress = " ann@example.org ",
            Subject = " Ann's plan ",
            ReceivedDateTime = Start,
            Attachments = Attachments("a.txt", "b-"),
            AttachmentCount = 2,
            HTMLBody = " <p>hi</p> ",
            Body = "plain",
        };

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void MailFingerprint_FixedFields(enum_hash algorithm)
        {
            Mail mail = SampleMail();
            Func<Mail, string> method = Pick<Func<Mail, string>>(algorithm,
                calculator.getMailHashCode, calculator.getMailSHA1HashCode, calculator.getMailSHA256HashCode);

            // Sender and subject are trimmed, the apostrophe doubled, the date written as
            // yyyy-MM-dd HH:mm:ss, then the count and the names joined by "-": "a.txt-b-" loses
            // its trailing dash, including the one from "b-". The digest of the trimmed HTML body
            // is appended before hashing again.
            string fields = "ann@example.org,Ann''s plan,2021-03-07 09:05:02,2,a.txt-b";
            Assert.Equal(H(algorithm, fields + H(algorithm, "<p>hi</p>")), method(mail));
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void MailFingerprint_PropertyList(enum_hash algorithm)
        {
            Mail mail = SampleMail();
            Func<Mail, List<string>, string> method = Pick<Func<Mail, List<string>, string>>(algorithm,
                calculator.getMailHashCode, calculator.getMailSHA1HashCode, calculator.getMailSHA256HashCode);
            // "subject" in lower case adds nothing, while "ATTACHMENTCOUNT" in upper case still
            // adds the count.
            var list = new List<string> { "SenderEmailAddress", "AttachmentsFileName", "ATTACHMENTCOUNT", "Body", "subject" };

            // The list form keeps list order, adds no separators and trims nothing: the names run
            // together as "a.txtb-", and "Body" contributes the padded HTML body.
            Assert.Equal(H(algorithm, " ann@example.org " + "a.txtb-" + "2" + " <p>hi</p> "), method(mail, list));
        }

        [Fact]
        public void MailFingerprint_BodyFormOrder()
        {
            var list = new List<string> { "body" };
            // The property-list form takes the first non-empty form: HTML, HTML bytes, RTF, plain, prefix.
            var mail = new Mail { HTMLBody = "", ByteArrHtmlBody = Encoding.ASCII.GetBytes("bytes"), RTFBody = "rtf", Body = "plain" };
            // The empty HTMLBody is skipped, so the HTML bytes, read as "bytes", are hashed.
            Assert.Equal(H(enum_hash.MD5, "bytes"), calculator.getMailHashCode(mail, list));
            // An empty byte array counts as empty, so RTF comes next.
            mail.ByteArrHtmlBody = new byte[0];
            Assert.Equal(H(enum_hash.MD5, "rtf"), calculator.getMailHashCode(mail, list));
            mail.RTFBody = null;
            Assert.Equal(H(enum_hash.MD5, "plain"), calculator.getMailHashCode(mail, list));
            mail.Body = null;
            mail.BodyPrefix = "prefix";
            Assert.Equal(H(enum_hash.MD5, "prefix"), calculator.getMailHashCode(mail, list));

            // The fixed-field form takes the first form that is not null, so an empty HTML body wins.
            var fixedMail = new Mail { ReceivedDateTime = Start, HTMLBody = "", Body = "plain" };
            // Null sender and subject give empty fields and the count is 0; the chosen empty HTML
            // body hashes to an empty string, so nothing is appended.
            string fields = ",,2021-03-07 09:05:02,0,";
            Assert.Equal(H(enum_hash.MD5, fields), calculator.getMailHashCode(fixedMail));
            fixedMail.HTMLBody = null;
            // With HTMLBody null the plain body is chosen and its digest appended.
            Assert.Equal(H(enum_hash.MD5, fields + H(enum_hash.MD5, "plain")), calculator.getMailHashCode(fixedMail));
        }

        [Fact]
        public void PropertyList_WhatAddsToTheFingerprint()
        {
            // No attachments add no count; an empty list adds nothing at all.
            var mail = new Mail { Subject = "s", Attachments = new List<Attachment>() };
            // An empty attachment list adds no "0" for the count and no names, leaving only the
            // subject "s".
            Assert.Equal(H(enum_hash.MD5, "s"), calculator.getMailHashCode(mail, new List<string> { "attachmentcount", "Subject", "AttachmentsFileName" }));
            Assert.Equal(string.Empty, calculator.getMailHashCode(mail, new List<string>()));
            // A null list is logged and gives no fingerprint.
            Assert.Null(calculator.getMailHashCode(mail, null));
            // getHash with a null list gives an empty string, unlike getMailHashCode, which gives
            // null.
            Assert.Equal(string.Empty, calculator.getHash(mail, null, enum_hash.MD5));
        }

        private static AppointmentItem SampleAppointment() => new AppointmentItem
        {
            SenderEmailAddress = "bob@example.org",
            Subject = "Review",
            Location = " Room 1 ",
            Start = Start,
            End = End,
            Attachments = Attachments("x.doc"),
            AttachmentCount = 1,
            Body = " agenda ",
        };

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void AppointmentFingerprint_FixedFields(enum_hash algorithm)
        {
            Func<AppointmentItem, string> method = Pick<Func<AppointmentItem, string>>(algorithm,
                calculator.GetAppointmentHashCode, calculator.GetAppointmentSHA1HashCode, calculator.GetAppointmentSHA256HashCode);

            // An end time on a full minute is recorded one minute earlier.
            string fields = "bob@example.org,Review,Room 1,2021-03-07 09:05:02,2021-03-07 10:29:00,1,x.doc";
            Assert.Equal(H(algorithm, fields + H(algorithm, "agenda")), method(SampleAppointment()));
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void CalendarFingerprint_PropertyList(enum_hash algorithm)
        {
            Func<AppointmentItem, List<string>, string> method = Pick<Func<AppointmentItem, List<string>, string>>(algorithm,
                calculator.GetCalendarHashCode, calculator.GetCalendarSHA1HashCode, calculator.GetCalendarSHA256HashCode);
            var list = new List<string> { "Subject", "attachmentsfilename", "attachmentcount", "body", "Location" };

            // List order again, with the location and body padding kept and no separators.
            Assert.Equal(H(algorithm, "Review" + "x.doc" + "1" + " agenda " + " Room 1 "), method(SampleAppointment(), list));
        }

        [Fact]
        public void CalendarKey_IsThePlainFieldString()
        {
            var item = new AppointmentItem { Subject = " Lunch ", Location = "Joe's ", Start = new DateTime(2020, 1, 2, 3, 4, 0) };

            // The key is not hashed; its order is location, start and subject. Location keeps its
            // trailing space but has its apostrophe doubled, the subject is trimmed, and the
            // start, on a full minute, is not moved back.
            Assert.Equal("Joe''s ,2020-01-02 03:04:00,Lunch", calculator.getCalenderHashCode(item));
        }

        private static MetaDataProperties SampleDocument() => new MetaDataProperties
        {
            FileName = " report.pdf ",
            Size = 1234,
            CreationDate = new DateTime(2019, 12, 31, 23, 59, 59),
            LastModifiedDate = new DateTime(2020, 1, 1, 0, 0, 0),
            LastAccessTimeDate = new DateTime(2020, 2, 3, 4, 5, 0),
        };

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void DocumentFingerprint_FixedFieldsAndPropertyList(enum_hash algorithm)
        {
            Func<MetaDataProperties, string> fixedForm = Pick<Func<MetaDataProperties, string>>(algorithm,
                calculator.GetDocumentHashCode, calculator.GetDocumentSHA1HashCode, calculator.GetDocumentSHA256HashCode);
            Func<MetaDataProperties, List<string>, string> listForm = Pick<Func<MetaDataProperties, List<string>, string>>(algorithm,
                calculator.GetDocumentHashCode, calculator.GetDocumentSHA1HashCode, calculator.GetDocumentSHA256HashCode);

            // createDateTime: a full minute goes one minute back, and minute zero stays zero.
            string fields = "report.pdf,1234,2019-12-31 23:59:59,2020-01-01 00:00:00,2020-02-03 04:04:00";
            Assert.Equal(H(algorithm, fields), fixedForm(SampleDocument()));
            // No separator is added: the space comes from the untrimmed file name, "1234" + "
            // report.pdf ".
            Assert.Equal(H(algorithm, "1234 report.pdf "), listForm(SampleDocument(), new List<string> { "Size", "FileName" }));
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void ContactFingerprint(enum_hash algorithm)
        {
            Func<ContactItem, string> method = Pick<Func<ContactItem, string>>(algorithm,
                calculator.getContactHashCode, calculator.getContactSHA1HashCode, calculator.getContactSHA256HashCode);
            var contact = new ContactItem
            {
                SenderEmailAddress = "c@example.org",
                Subject = "Carol",
                Location = "Town",
                Birthday = new DateTime(1990, 5, 6, 0, 0, 0),
                Categories = "Friends",
                Attachments = Attachments("me.jpg", "card.vcf"),
                RTFBody = " {\\rtf1 x} ",
            };

            // The birthday at midnight is not moved back, the count 2 comes from the attachment
            // list, names are joined by "-", and the trimmed RTF body is the one hashed.
            string fields = "c@example.org,Carol,Town,1990-05-06 00:00:00,Friends,2,me.jpg-card.vcf";
            Assert.Equal(H(algorithm, fields + H(algorithm, "{\\rtf1 x}")), method(contact));
            // AttachmentCount was never set, yet reads 2 after the call, so the contact method
            // fills it in from the attachments.
            Assert.Equal(2, contact.AttachmentCount);
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void JournalFingerprint(enum_hash algorithm)
        {
            Func<JournalItem, string> method = Pick<Func<JournalItem, string>>(algorithm,
                calculator.getJournalHashCode, calculator.getJournalSHA1HashCode, calculator.getJournalSHA256HashCode);
            var journal = new JournalItem { Subject = "Call ", Categories = " Work", Type = "Phone call", Start = new DateTime(2022, 11, 12, 13, 14, 0) };

            // The subject is trimmed but the categories keep their leading space, and the
            // full-minute start is not moved back; no body digest is appended.
            Assert.Equal(H(algorithm, "Call, Work,Phone call,2022-11-12 13:14:00"), method(journal));
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void TaskFingerprint(enum_hash algorithm)
        {
            Func<TaskItem, string> method = Pick<Func<TaskItem, string>>(algorithm,
                calculator.getTaskHashCode, calculator.getTaskSHA1HashCode, calculator.getTaskSHA256HashCode);
            var task = new TaskItem { Subject = "Ship", Owner = "Dan", StartDate = Start, Attachments = Attachments("plan.txt"), Body = "do it" };

            // The empty second and fifth fields, the trailing dash kept in "plan.txt-", and the
            // count 1 taken from the list all follow from the expected string.
            Assert.Equal(H(algorithm, "Ship,,Dan,2021-03-07 09:05:02,,plan.txt-,1" + H(algorithm, "do it")), method(task));
            // Without attachments the empty fields at the end are trimmed away.
            task.Attachments = null;
            // MinValue gives an empty date field, which is trimmed away with the empty attachment
            // fields after it.
            task.StartDate = DateTime.MinValue;
            Assert.Equal(H(algorithm, "Ship,,Dan" + H(algorithm, "do it")), method(task));
        }

        [Theory]
        [InlineData(enum_hash.MD5)]
        [InlineData(enum_hash.SHA1)]
        [InlineData(enum_hash.SHA256)]
        public void NoteFingerprint(enum_hash algorithm)
        {
            Func<NoteItem, string> method = Pick<Func<NoteItem, string>>(algorithm,
                calculator.getNoteHashCode, calculator.getNotesSHA1HashCode, calculator.getNotesSHA256HashCode);
            var note = new NoteItem { Subject = "Idea", Categories = "Misc", CreationTime = Start, HTMLBody = "<b>x</b>", Body = "x" };

            // The HTML body is taken over the plain one, and its digest follows the subject,
            // categories and creation time.
            Assert.Equal(H(algorithm, "Idea,Misc,2021-03-07 09:05:02" + H(algorithm, "<b>x</b>")), method(note));
        }
    }
}

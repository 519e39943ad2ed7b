/*
 * Plain data holders for messaging items. Mail, AppointmentItem, ContactItem, TaskItem and
 * NoteItem share MessagingItem's subject and its plain, RTF and HTML bodies, while JournalItem
 * stands alone. Every member is an unchecked auto-property, so the attachment lists start out
 * null.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// One attachment of a messaging item.
    /// </summary>
    public class Attachment
    {
        public string FileName { get; set; }
    }

    /// <summary>
    /// A messaging item with a subject and a body in plain, RTF and HTML form.
    /// </summary>
    public abstract class MessagingItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string RTFBody { get; set; }
        public string HTMLBody { get; set; }
    }

    public class Mail : MessagingItem
    {
        public string SenderEmailAddress { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public byte[] ByteArrHtmlBody { get; set; }
        public string BodyPrefix { get; set; }
        public List<Attachment> Attachments { get; set; }
        /// <summary>
        /// AttachmentCount is set separately, and nothing here keeps it equal to Attachments.Count.
        /// </summary>
        public int AttachmentCount { get; set; }
    }

    public class AppointmentItem : MessagingItem
    {
        public string SenderEmailAddress { get; set; }
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>
        /// RecurrenceObject holds the structured pattern and RecurrenceString a text form; they are
        /// separate properties, and nothing here keeps them in step.
        /// </summary>
        public Recurrence RecurrenceObject { get; set; }
        public string RecurrenceString { get; set; }
        public List<Attachment> Attachments { get; set; }
        public int AttachmentCount { get; set; }
    }

    public class ContactItem : MessagingItem
    {
        public string SenderEmailAddress { get; set; }
        public string Location { get; set; }
        public DateTime Birthday { get; set; }
        public string Categories { get; set; }
        public List<Attachment> Attachments { get; set; }
        public int AttachmentCount { get; set; }
    }

    public class TaskItem : MessagingItem
    {
        public string Owner { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// In TaskItem the structured pattern is ObjectRecurrence and the text form is Recurrence,
        /// the reverse of AppointmentItem's naming.
        /// </summary>
        public Recurrence ObjectRecurrence { get; set; }
        public string Recurrence { get; set; }
        public string Categories { get; set; }
        public List<Attachment> Attachments { get; set; }
    }

    /// <summary>
    /// JournalItem does not derive from MessagingItem, so it has no body properties and cannot be
    /// used where a MessagingItem is expected.
    /// </summary>
    public class JournalItem
    {
        public string Subject { get; set; }
        public string Categories { get; set; }
        public string Type { get; set; }
        public DateTime Start { get; set; }
    }

    public class NoteItem : MessagingItem
    {
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }
        public string Categories { get; set; }
    }
}

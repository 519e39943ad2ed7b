/*
 * Parses a MIME message from the stream with MimeKit and fills a MailProperty with its header
 * fields, attachment names and body. It then writes these as labelled lines into one read-only
 * text box, with a blank line before the body.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailPreview;
using MimeKit;
using PreviewHandlers.Interfaces;

namespace PreviewHandlers.PreviewControls
{
    /// <summary>
    /// Shows an e-mail message: its header fields, attachment names and body.
    /// </summary>
    public class EMlPreview : UserControl, IPreviewControl
    {
        private readonly TextBox txtContent = new TextBox { Name = "txtContent", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public EMlPreview()
        {
            Controls.Add(txtContent);
        }

        public void ShowContent(Stream p_objContent, string p_strExtension)
        {
            MimeMessage objMessage = MimeMessage.Load(p_objContent);
            MailProperty objMail = new MailProperty();
            objMail.StrFrom = objMessage.From.ToString();
            objMail.StrTo = objMessage.To.ToString();
            objMail.StrCc = objMessage.Cc.ToString();
            // Date is a DateTimeOffset and is formatted by the current culture.
            objMail.StrDate = objMessage.Date.ToString();
            objMail.StrSubject = objMessage.Subject ?? string.Empty;
            // Each name comes from the attachment's Content-Disposition filename, or else from its
            // Content-Type name. The names are joined with "; ", for example "a.pdf; b.png".
            objMail.StrAttachment = string.Join("; ", objMessage.Attachments.Select(a => a.ContentDisposition?.FileName ?? a.ContentType.Name));
            // The plain-text body is used first, so a message that has only an HTML body shows its
            // raw markup.
            objMail.StrBody = objMessage.TextBody ?? objMessage.HtmlBody ?? string.Empty;

            txtContent.Text = "From: " + objMail.StrFrom + "\r\nTo: " + objMail.StrTo + "\r\nCc: " + objMail.StrCc +
                "\r\nDate: " + objMail.StrDate + "\r\nSubject: " + objMail.StrSubject +
                "\r\nAttachments: " + objMail.StrAttachment + "\r\n\r\n" + objMail.StrBody;
        }
    }
}

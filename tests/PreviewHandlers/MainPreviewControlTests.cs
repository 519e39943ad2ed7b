/*
 * Drives MainPreviewControl end to end on a shown form. A file or an in-memory stream goes in, and
 * the tests look inside the pnlPreview panel for the single viewer control it created and for the
 * text or image that viewer shows. Each test owns a fresh temp folder, written through Write and
 * deleted with the form in Dispose. The viewer is chosen by file extension, matched regardless of
 * case, and a new preview replaces and disposes the one before it. One test swaps the file-type
 * table through a private field to check how its groups load.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PreviewHandlers;
using PreviewHandlers.PreviewControls;
using Xunit;

namespace Tests.PreviewHandlers
{
    public class MainPreviewControlTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly MainPreviewControl preview = new MainPreviewControl { Dock = DockStyle.Fill };
        /// <summary>
        /// A GUID in N form keeps parallel test instances from sharing a folder; Dispose deletes it
        /// recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public MainPreviewControlTests()
        {
            Directory.CreateDirectory(folder);
            form.Controls.Add(preview);
            form.Show(); // runs the control's Load
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Looked up by name on each access, so it returns whatever panel the control holds at that
        /// moment.
        /// </summary>
        private Control Panel => preview.Controls["pnlPreview"];

        private T Viewer<T>() where T : Control
        {
            // Fails unless the panel holds exactly one viewer, which also proves any earlier
            // viewer was removed.
            Assert.Single(Panel.Controls);
            return Assert.IsType<T>(Panel.Controls[0]);
        }

        private string Write(string name, byte[] content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        [Fact]
        public void Preview_File_Text()
        {
            // An upper-case extension still selects the text viewer, and the CRLF in the content
            // survives intact.
            Assert.True(preview.Preview_File(Write("notes.TXT", Encoding.UTF8.GetBytes("first line\r\nsecond line"))));
            Assert.Equal("first line\r\nsecond line", Viewer<TextPreview>().Controls["txtContent"].Text);
        }

        [Fact]
        public void Preview_File_Image()
        {
            // A 3 by 2 PNG is encoded in memory, so the viewer has to decode real image data; the
            // size check proves it did.
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(3, 2))
                bitmap.Save(stream, ImageFormat.Png);

            Assert.True(preview.Preview_File(Write("picture.png", stream.ToArray())));
            var picture = (PictureBox)Viewer<ImagePreview>().Controls["picContent"];
            Assert.Equal(new Size(3, 2), picture.Image.Size);
        }

        [Fact]
        public void Preview_File_Mail()
        {
            string eml = string.Join("\r\n",
                "From: Ann <ann@example.org>",
                "To: bob@example.org",
                "Cc: carol@example.org",
                "Subject: Quarterly plan",
                "Date: Mon, 1 Mar 2021 09:00:00 +0000",
                "MIME-Version: 1.0",
                "Content-Type: multipart/mixed; boundary=\"b\"",
                "",
                "--b",
                "Content-Type: text/plain",
                "",
                "See the plan.",
                "--b",
                "Content-Type: text/plain; name=\"plan.txt\"",
                "Content-Disposition: attachment; filename=\"plan.txt\"",
                "",
                "step one",
                "--b--",
                "");

            // The culture is pinned only around Preview_File, because the header date is formatted
            // while the mail loads. The assertions afterwards read text that is already rendered.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.True(preview.Preview_File(Write("message.eml", Encoding.ASCII.GetBytes(eml))));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            string shown = Viewer<EMlPreview>().Controls["txtContent"].Text;
            // The display name appears quoted in the From line, the date in en-US general form
            // with its offset, and the attachment by its filename.
            Assert.Contains("From: \"Ann\" <ann@example.org>", shown);
            Assert.Contains("To: bob@example.org", shown);
            Assert.Contains("Cc: carol@example.org", shown);
            Assert.Contains("Date: 3/1/2021 9:00:00 AM +00:00", shown);
            Assert.Contains("Subject: Quarterly plan", shown);
            Assert.Contains("Attachments: plan.txt", shown);
            Assert.Contains("See the plan.", shown);
        }

        [Fact]
        public void Preview_File_PdfIsShownByTheSystemRendererStandIn()
        {
            // For 1234 zero bytes, the label reports the extension and the exact byte count rather
            // than any content.
            Assert.True(preview.Preview_File(Write("report.pdf", new byte[1234])));
            Assert.Equal(".pdf file, 1234 bytes", Viewer<PdfPreview>().Controls["hostContent"].Controls["lblContent"].Text);
        }

        [Fact]
        public void Preview_Object_ShowsTheStreamInPlaceOfThePreviousViewer()
        {
            preview.Preview_File(Write("report.pdf", new byte[10]));
            Control previous = Panel.Controls[0];

            // The extension comes from the PreviewParam rather than a path, in mixed case with a
            // leading dot.
            var content = new PreviewParam { m_preview_extension = ".Log", m_preview_stream = new MemoryStream(Encoding.UTF8.GetBytes("in memory")) };
            Assert.True(preview.Preview_Object(content));

            Assert.Equal("in memory", Viewer<TextPreview>().Controls["txtContent"].Text);
            // The replaced viewer is disposed, not only taken out of the panel.
            Assert.True(previous.IsDisposed);
        }

        [Fact]
        public void DisposeControls_DisposesTheViewerAndThePanel()
        {
            preview.Preview_File(Write("notes.txt", Encoding.UTF8.GetBytes("x")));
            // The text box inside the viewer is held here so its disposal can be checked after the
            // panel is gone.
            Control text = Panel.Controls[0].Controls[0];
            Control panel = Panel;

            preview.DisposeControls();

            Assert.True(text.IsDisposed);
            Assert.True(panel.IsDisposed);
        }

        [Fact]
        public void Load_AGroupWithoutOptionalAttributesAndTheGroupsAfterItLoad()
        {
            string xml = Write("types.xml", Encoding.UTF8.GetBytes("<FileTypes><Category>"
                + "<FileTypeGroup GroupName=\"Text\"><FileType Description=\"Text\" SearchCriteria=\"*.txt\" PreviewType=\"TextPreview\" FileTypeGroupName=\"Text\" /></FileTypeGroup>"
                + "<FileTypeGroup GroupName=\"PDF\" GroupType=\"File\" ShowInExplorer=\"True\" HeaderName=\"PDF\"><FileType Description=\"PDF\" SearchCriteria=\"*.pdf\" PreviewType=\"PdfPreview\" FileTypeGroupName=\"PDF\" /></FileTypeGroup>"
                + "</Category></FileTypes>"));
            using (var other = new Form())
            {
                var custom = new MainPreviewControl();
                // Set through reflection before Show, because showing the form runs Load, which
                // reads the table. The first group lacks GroupType, ShowInExplorer and HeaderName,
                // and the PDF preview later proves that loading went on past it.
                typeof(MainPreviewControl).GetField("m_FileTypesXML_Path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(custom, xml);
                other.Controls.Add(custom);
                other.Show();

                custom.Preview_File(Write("notes.txt", Encoding.UTF8.GetBytes("x")));
                Assert.IsType<TextPreview>(custom.Controls["pnlPreview"].Controls[0]);
                custom.Preview_File(Write("report.pdf", new byte[1]));
                Assert.IsType<PdfPreview>(custom.Controls["pnlPreview"].Controls[0]);
            }
        }

        [Fact]
        public void UnknownExtensionShowsNothing_NullExtensionFails()
        {
            // An unknown extension counts as success but adds no viewer, for a path and for a
            // stream alike.
            Assert.True(preview.Preview_File(Write("data.unknownext", new byte[3])));
            Assert.True(preview.Preview_Object(new PreviewParam { m_preview_extension = ".zzz", m_preview_stream = new MemoryStream() }));
            Assert.Empty(Panel.Controls);

            // With no extension set, Preview_Object reports failure.
            Assert.False(preview.Preview_Object(new PreviewParam { m_preview_stream = new MemoryStream() }));
        }
    }
}

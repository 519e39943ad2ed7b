/*
 * Checks which of DetailNoteView's two body controls, the RichTextBox or the WebBrowser, shows a
 * NoteItem, and what text ends up in the box. WithView hosts the view on a shown form, finds both
 * controls by name, and disposes the form when the test body returns. For the HTML and null cases,
 * logging is inspected through LogCapture.
 */
using System.Windows.Forms;
using SysPreviewControls.UserControls;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.SysPreviewControls
{
    public class DetailNoteViewTests
    {
        private static void WithView(System.Action<DetailNoteView, RichTextBox, WebBrowser> test)
        {
            using (var form = new Form())
            {
                var view = new DetailNoteView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                test(view, (RichTextBox)view.Controls["sysrichTextBox_Note"], (WebBrowser)view.Controls["webBrowser"]);
            }
        }

        [Fact]
        public void AssignValues_RtfNote()
        {
            WithView((view, text, browser) =>
            {
                // RTFBody takes precedence over Body, and the formatting is dropped from the
                // visible text. Trim absorbs any trailing line break the box appends.
                view.AssignValues(new NoteItem { RTFBody = @"{\rtf1\ansi Remember {\b milk}.}", Body = "plain" });
                Assert.Equal("Remember milk.", text.Text.Trim());
                Assert.True(text.Visible);
                Assert.False(browser.Visible);
            });
        }

        [Fact]
        public void AssignValues_PlainNote()
        {
            WithView((view, text, browser) =>
            {
                view.AssignValues(new NoteItem { Body = "Call Ann" });
                Assert.Equal("Call Ann", text.Text);
            });
        }

        [Fact]
        public void AssignValues_HtmlNoteChoosesTheBrowser()
        {
            WithView((view, text, browser) =>
            {
                LogCapture.Start();
                // An HTML body must load without logging any AssignValues message, while the text
                // box is hidden and left empty.
                view.AssignValues(new NoteItem { HTMLBody = "<p>Hi</p>", Body = "Hi" });
                Assert.False(LogCapture.Contains("AssignValues"));
                Assert.True(browser.Visible);
                Assert.False(text.Visible);
                Assert.Equal(string.Empty, text.Text);
            });
        }

        [Fact]
        public void ClearValues_EmptiesTheText()
        {
            WithView((view, text, browser) =>
            {
                view.AssignValues(new NoteItem { Body = "Call Ann" });
                view.ClearValues();
                Assert.Equal(string.Empty, text.Text);
            });
        }

        [Fact]
        public void AssignValues_NullOrOtherItemsLeaveTheViewEmpty()
        {
            WithView((view, text, browser) =>
            {
                LogCapture.Start();
                view.AssignValues(new NoteItem { Body = "Call Ann" });
                // Null clears the text left by the earlier note and logs the message checked
                // below. An item that is not a note also leaves the box empty.
                view.AssignValues(null);
                Assert.Equal(string.Empty, text.Text);
                Assert.True(LogCapture.Contains("AssignValues : Note object is null"));

                view.AssignValues(new TaskItem { Body = "not a note" });
                Assert.Equal(string.Empty, text.Text);
            });
        }
    }
}

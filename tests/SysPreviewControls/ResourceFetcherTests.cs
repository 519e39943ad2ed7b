/*
 * Reads strings through ResourceFetcher's lookups and header classes, and checks its language
 * switch and toolstrip renderer. GetString answers resource keys and returns null for unknown
 * ones. GetStringValue answers ResourceMapper names and otherwise hands back its argument
 * unchanged.
 */
using System.Windows.Forms;
using SysPreviewControls;
using SysPreviewControls.UserControls.Journal;
using Xunit;

namespace Tests.SysPreviewControls
{
    public class ResourceFetcherTests
    {
        [Fact]
        public void GetString_ReadsTheEmbeddedStrings()
        {
            Assert.Equal("Location", ResourceFetcher.GetString("CALENDAR_HEADER_LOCATION"));
            Assert.Null(ResourceFetcher.GetString("NO_SUCH_KEY"));
        }

        [Fact]
        public void HeaderLabelClasses()
        {
            Assert.Equal("Subject", ResourceFetcher.CalendarOtherProperty.CALENDAR_HEADER_SUBJECT);
            Assert.Equal("Duration", ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_DURATION);
            Assert.Equal("Due Date", ResourceFetcher.TaskOtherProperty.TASK_HEADER_DUE_DATE);
            Assert.Equal("Nickname", ResourceFetcher.ContactProperty.CONTACT_NICKNAME);
            Assert.Equal("Home Fax", ResourceFetcher.ExtraContactType.Home_Fax);
            Assert.Equal("ISDN", ResourceFetcher.ExtraContactType.ISDN);
        }

        [Fact]
        public void GetStringValue_MapsAResourceMapperNameAndFallsBackToTheNameAsked()
        {
            Assert.Equal("Start time:", ResourceFetcher.GetStringValue("DETAILCALENDARVIEW_LBLSTARTTIME"));
            // A key that GetString knows is not a mapper name, so it comes back unchanged, as does
            // a name neither lookup knows.
            Assert.Equal("CALENDAR_HEADER_LOCATION", ResourceFetcher.GetStringValue("CALENDAR_HEADER_LOCATION"));
            Assert.Equal("B244", ResourceFetcher.GetStringValue("B244"));
        }

        [Fact]
        public void SetLanguage_SelectsTheCultureLookedUp()
        {
            // SelectedLanguage is static and shared by every test, so the finally block restores
            // it.
            string previous = ResourceMapper.SelectedLanguage;
            try
            {
                ResourceFetcher.SetLanguage("de-DE");
                Assert.Equal("de-DE", ResourceMapper.SelectedLanguage);
                // No German strings ship, so the default resources answer.
                Assert.Equal("Owner", ResourceFetcher.GetString("TASK_HEADER_OWNER"));
            }
            finally
            {
                ResourceFetcher.SetLanguage(previous);
            }
        }

        [Fact]
        public void MySystemRenderer_DrawsNoBorder()
        {
            // Reuses the bottom-row pixel count from ToolStripBorderTests; zero marks means no
            // bottom line was drawn.
            Assert.Equal(0, ToolStripBorderTests.BottomEdgeMarks(new MySystemRenderer()));
        }
    }
}

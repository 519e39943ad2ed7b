/*
 * Checks the sentences MailManipulator.SetRecurrenceString builds from a Recurrence attached to an
 * appointment or a task. There is one theory per pattern type, plus edge cases for ranges, units
 * and unknown input. Each test builds a Recurrence through Recur, hangs it on an item through
 * SentenceFor, and compares the whole sentence, so wording, spacing and date and time formats all
 * count. The thread culture is pinned to en-US for every test, because the expected texts depend
 * on its date and time patterns. A separate test covers how release_attachment_Data deletes
 * registered temp files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.Messaging
{
    public class MailManipulatorTests : IDisposable
    {
        /// <summary>
        /// Captured as the instance is built, before the constructor switches culture, so Dispose
        /// can put back whatever the thread had before.
        /// </summary>
        private readonly CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
        private readonly MailManipulator manipulator = new MailManipulator();

        /// <summary>
        /// Every Recur call starts the range here. Tests pass RangeEnd to get an end on a later
        /// day, or a time on the start day to get a sentence with no range part at all.
        /// </summary>
        private static readonly DateTime RangeStart = new DateTime(2021, 3, 1);
        private static readonly DateTime RangeEnd = new DateTime(2021, 6, 30);
        /// <summary>
        /// Matches the appointment times SentenceFor sets, in en-US h:mm tt form; the task test
        /// uses its own times instead.
        /// </summary>
        private const string Timings = "9:00 AM to 10:30 AM";

        /// <summary>
        /// xUnit builds a fresh instance for each test, so the culture is set before and restored
        /// after every single test.
        /// </summary>
        public MailManipulatorTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = previousCulture;
        }

        /// <summary>
        /// Only the pattern and the range are set here; each test then fills the one sub-object
        /// that matches the pattern.
        /// </summary>
        private static Recurrence Recur(RecurrencePatternType pattern, DateTime end) => new Recurrence
        {
            RecurrencePattern = pattern,
            RecurrenceStartDate = RangeStart,
            RecurrenceEndDate = end,
        };

        /// <summary>
        /// Returns what SetRecurrenceString leaves in RecurrenceString. The field is seeded with
        /// non-null text, so a null result shows the method overwrote it rather than leaving it
        /// alone. The times in the sentence come from Start and End on the item, not from the
        /// recurrence.
        /// </summary>
        private string SentenceFor(Recurrence recurrence)
        {
            var item = new AppointmentItem
            {
                Start = new DateTime(2021, 3, 1, 9, 0, 0),
                End = new DateTime(2021, 3, 1, 10, 30, 0),
                RecurrenceObject = recurrence,
                RecurrenceString = "previous",
            };
            manipulator.SetRecurrenceString(ref item);
            return item.RecurrenceString;
        }

        [Fact]
        public void SetRecurrenceString_Appointment()
        {
            var recurrence = Recur(RecurrencePatternType.Daily, RangeEnd);
            recurrence.DailyRecurrence = new Daily { EveryWeekDay = true, NoEndDate = true };

            // With EveryWeekDay set the sentence reads every weekday; NoEndDate drops the until
            // part while the effective start date stays.
            Assert.Equal("Occurs every weekday effective 3/1/2021 from " + Timings, SentenceFor(recurrence));
        }

        [Fact]
        public void SetRecurrenceString_Task()
        {
            var recurrence = Recur(RecurrencePatternType.Weekly, RangeEnd);
            recurrence.WeeklyRecurrence = new Weekly { Interval = 2, WeekDays = "1;3;5", NoEndDate = true };
            // Declared as object and passed by ref. The sentence lands on TaskItem.Recurrence, and
            // its times come from StartDate and EndDate.
            object task = new TaskItem
            {
                StartDate = new DateTime(2021, 3, 1, 8, 15, 0),
                EndDate = new DateTime(2021, 3, 1, 17, 0, 0),
                ObjectRecurrence = recurrence,
            };

            manipulator.SetRecurrenceString(ref task);

            // Interval 2 gives every 2 weeks on. The digits 1, 3 and 5 come out as day names
            // joined by commas without spaces, with and before the last one.
            Assert.Equal("Occurs every 2 weeks on Monday,Wednesday and Friday effective 3/1/2021 from 8:15 AM to 5:00 PM",
                ((TaskItem)task).Recurrence);
        }

        [Fact]
        public void release_attachment_Data_DeletesTheRegisteredFiles()
        {
            // GetTempFileName creates each file, so the later File.Exists checks prove deletion
            // rather than a file that never existed.
            string first = Path.GetTempFileName();
            string second = Path.GetTempFileName();
            manipulator.m_tempPathAttachment.Add(first);
            manipulator.m_tempPathAttachment.Add(second);

            manipulator.release_attachment_Data();

            Assert.False(File.Exists(first));
            Assert.False(File.Exists(second));
            // After its files are deleted, the list itself is set to null.
            Assert.Null(manipulator.m_tempPathAttachment);
            // A second call on the nulled list must not throw; the test fails if it does.
            manipulator.release_attachment_Data();
        }

        public static IEnumerable<object[]> DailyCases()
        {
            // Interval 1 reads every day rather than every 1 days. NoEndDate leaves out until, and
            // without NoEndDate the range end is printed.
            yield return new object[] { new Daily { Interval = 3, NoEndDate = true }, "Occurs every 3 days effective 3/1/2021 from " + Timings };
            yield return new object[] { new Daily { Interval = 1, NoEndDate = true }, "Occurs every day effective 3/1/2021 from " + Timings };
            yield return new object[] { new Daily { EveryWeekDay = true }, "Occurs every weekday effective 3/1/2021 until 6/30/2021 from " + Timings };
            yield return new object[] { new Daily { Interval = 2 }, "Occurs every 2 days effective 3/1/2021 until 6/30/2021 from " + Timings };
            yield return new object[] { new Daily { Interval = 1 }, "Occurs every day effective 3/1/2021 until 6/30/2021 from " + Timings };
        }

        [Theory]
        [MemberData(nameof(DailyCases))]
        public void Daily_Sentences(Daily daily, string expected)
        {
            var recurrence = Recur(RecurrencePatternType.Daily, RangeEnd);
            recurrence.DailyRecurrence = daily;
            Assert.Equal(expected, SentenceFor(recurrence));
        }

        [Fact]
        public void Daily_EndOnTheStartDayLeavesOutTheRange()
        {
            // Ends 20 hours after the start, on the same day. The sentence then drops the whole
            // range part, effective date included, even though NoEndDate is false.
            var recurrence = Recur(RecurrencePatternType.Daily, RangeStart.AddHours(20));
            recurrence.DailyRecurrence = new Daily { Interval = 4 };
            Assert.Equal("Occurs every 4 days from " + Timings, SentenceFor(recurrence));
        }

        public static IEnumerable<object[]> WeeklyCases()
        {
            yield return new object[] { new Weekly { Interval = 1, WeekDays = "2", NoEndDate = true }, "Occurs every Tuesday effective 3/1/2021 from " + Timings };
            // Day tokens may be names in any case or digits, and they are kept in the order given.
            // Blanks around the list are trimmed, as the next case shows.
            yield return new object[] { new Weekly { Interval = 3, WeekDays = "sunday;6" }, "Occurs every 3 weeks on Sunday and Saturday effective 3/1/2021 until 6/30/2021 from " + Timings };
            yield return new object[] { new Weekly { Interval = 1, WeekDays = " 1;2;4 " }, "Occurs every Monday,Tuesday and Thursday effective 3/1/2021 until 6/30/2021 from " + Timings };
        }

        [Theory]
        [MemberData(nameof(WeeklyCases))]
        public void Weekly_Sentences(Weekly weekly, string expected)
        {
            var recurrence = Recur(RecurrencePatternType.Weekly, RangeEnd);
            recurrence.WeeklyRecurrence = weekly;
            Assert.Equal(expected, SentenceFor(recurrence));
        }

        public static IEnumerable<object[]> MonthlyCases()
        {
            // The day subtype reads day N of every; Interval 2 adds the number, while Interval 1
            // leaves it out.
            yield return new object[] { new Monthly { RecSubType = RecSubType.day, DayOfMonth = 15, Interval = 2, NoEndDate = true }, "Occurs day 15 of every 2 months effective 3/1/2021 from " + Timings };
            yield return new object[] { new Monthly { RecSubType = RecSubType.day, DayOfMonth = 15, Interval = 1 }, "Occurs day 15 of every months effective 3/1/2021 until 6/30/2021 from " + Timings };
            // With no RepeatforUnit set, the relative subtype turns Week into an ordinal: Week 3
            // becomes Third.
            yield return new object[] { new Monthly { RecSubType = RecSubType.relative, Week = 3, Week_Day = "Monday", Interval = 1, NoEndDate = true }, "Occurs the Third Monday of every months effective 3/1/2021 from " + Timings };
            // Week 6 yields Last, and the five Week_Day tokens together come out as Weekday.
            yield return new object[] { new Monthly { RecSubType = RecSubType.relative, Week = 6, Week_Day = "x.1;x.2;x.3;x.4;x.5", Interval = 2, NoEndDate = true }, "Occurs the Last Weekday of every 2 months effective 3/1/2021 from " + Timings };
            // An explicit RepeatforUnit is printed as given, lowercase included, even though Week
            // 1 alone would derive First. The two tokens come out as Weekend.
            yield return new object[] { new Monthly { RecSubType = RecSubType.relative, RepeatforUnit = "second", Week = 1, Week_Day = "x.6;x.0", Interval = 2 }, "Occurs the second Weekend of every 2 months effective 3/1/2021 until 6/30/2021 from " + Timings };
        }

        [Theory]
        [MemberData(nameof(MonthlyCases))]
        public void Monthly_Sentences(Monthly monthly, string expected)
        {
            var recurrence = Recur(RecurrencePatternType.Monthly, RangeEnd);
            recurrence.MonthlyRecurrence = monthly;
            Assert.Equal(expected, SentenceFor(recurrence));
        }

        [Fact]
        public void Monthly_RelativeUnitIsDerivedFromWeekAndKept()
        {
            // RepeatforUnit is left unset, so SetRecurrenceString has to derive it from Week 1.
            var monthly = new Monthly { RecSubType = RecSubType.relative, Week = 1, Week_Day = "Friday", Interval = 1 };
            // Ending at the exact start moment leaves the range out of the sentence.
            var recurrence = Recur(RecurrencePatternType.Monthly, RangeStart);
            recurrence.MonthlyRecurrence = monthly;

            Assert.Equal("Occurs the First Friday of every months from " + Timings, SentenceFor(recurrence));
            // The derived unit is written back onto the Monthly object, not only into the
            // sentence.
            Assert.Equal("First", monthly.RepeatforUnit);
        }

        public static IEnumerable<object[]> YearlyCases()
        {
            // The day subtype prints the month name and the day. The relative subtype prints the
            // unit as given, then the weekday and the month. No yearly sentence carries an
            // interval.
            yield return new object[] { new Yearly { RecSubType = RecSubType.day, MonthOfYearEnum = MonthOfYear.March, DayOfMonth = 7, NoEndDate = true }, "Occurs every March 7 effective 3/1/2021 from " + Timings };
            yield return new object[] { new Yearly { RecSubType = RecSubType.day, MonthOfYearEnum = MonthOfYear.June, DayOfMonth = 1 }, "Occurs every June 1 effective 3/1/2021 until 6/30/2021 from " + Timings };
            yield return new object[] { new Yearly { RecSubType = RecSubType.relative, RepeatforUnit = "first", WeekDaysEnum = WeekDays.Sunday, MonthOfYearEnum = MonthOfYear.May, NoEndDate = true }, "Occurs the first Sunday of May effective 3/1/2021 from " + Timings };
            yield return new object[] { new Yearly { RecSubType = RecSubType.relative, RepeatforUnit = "last", WeekDaysEnum = WeekDays.Friday, MonthOfYearEnum = MonthOfYear.April }, "Occurs the last Friday of April effective 3/1/2021 until 6/30/2021 from " + Timings };
        }

        [Theory]
        [MemberData(nameof(YearlyCases))]
        public void Yearly_Sentences(Yearly yearly, string expected)
        {
            var recurrence = Recur(RecurrencePatternType.Yearly, RangeEnd);
            recurrence.YearlyRecurrence = yearly;
            Assert.Equal(expected, SentenceFor(recurrence));
        }

        [Fact]
        public void UnknownPatternOrNoRecurrenceWritesNoSentence()
        {
            // A cast pattern value the method does not turn into a sentence, and a missing
            // recurrence, both leave RecurrenceString null in place of the seeded text.
            Assert.Null(SentenceFor(Recur((RecurrencePatternType)9, RangeEnd)));
            Assert.Null(SentenceFor(null));
        }
    }
}

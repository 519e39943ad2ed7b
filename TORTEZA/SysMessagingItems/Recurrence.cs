using System;

namespace TORTEZA.SysMessagingItems
{
    public enum RecurrencePatternType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    /// <summary>
    /// Whether a monthly or yearly pattern falls on a day number or on a relative week day.
    /// </summary>
    public enum RecSubType
    {
        day,
        relative
    }

    public enum MonthOfYear
    {
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }

    public enum WeekDays
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday
    }

    /// <summary>
    /// The recurrence of an appointment or a task: its range and the pattern that fills it.
    /// </summary>
    public class Recurrence
    {
        public RecurrencePatternType RecurrencePattern { get; set; }
        public DateTime RecurrenceStartDate { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
        public Daily DailyRecurrence { get; set; }
        public Weekly WeeklyRecurrence { get; set; }
        public Monthly MonthlyRecurrence { get; set; }
        public Yearly YearlyRecurrence { get; set; }
    }

    public abstract class RecurrencePatternBase
    {
        public int Interval { get; set; }
        public bool NoEndDate { get; set; }
    }

    public class Daily : RecurrencePatternBase
    {
        public bool EveryWeekDay { get; set; }
    }

    /// <summary>
    /// WeekDays lists the days separated by ';', as numbers (0 is Sunday) or as names.
    /// </summary>
    public class Weekly : RecurrencePatternBase
    {
        public string WeekDays { get; set; }
    }

    /// <summary>
    /// Week is the week's number in the month (5 and above is the last); Week_Day names the day or
    /// days of that week.
    /// </summary>
    public class Monthly : RecurrencePatternBase
    {
        public RecSubType RecSubType { get; set; }
        public int DayOfMonth { get; set; }
        public string RepeatforUnit { get; set; }
        public int Week { get; set; }
        public string Week_Day { get; set; }
    }

    public class Yearly : RecurrencePatternBase
    {
        public RecSubType RecSubType { get; set; }
        public int DayOfMonth { get; set; }
        public string RepeatforUnit { get; set; }
        public MonthOfYear MonthOfYearEnum { get; set; }
        public WeekDays WeekDaysEnum { get; set; }
    }
}

/*
 * Turns RTF text into an Itenso RTF document model, builds readable recurrence sentences for
 * appointment and task items, and deletes temporary attachment files. ParseRtf returns a group
 * tree, and InterpretRtf turns a tree of that kind into a document. Each of the two reads its
 * switches from a fresh ProgramSettings. SetRecurrenceString picks a sentence from the recurrence
 * pattern, the end-date state and the interval, and uses MapWeekDays, getWeekDays and
 * GetStringFromNumber to turn day codes and week numbers into words. Errors go to the shared
 * log4net logger and are mostly swallowed, so callers see null or unchanged values rather than
 * exceptions.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using TORTEZA.SysMessagingItems;


namespace TORTEZA.MessagingHelper
{
    public partial class MailManipulator
    {
        #region Enumerable

        #endregion

        #region Logging
        /// <summary>
        /// One static logger serves every instance. Each catch block in the class writes the
        /// message and stack trace, or the exception itself, through it.
        /// </summary>
        private static readonly ILog m_objLogFile = LogManager.GetLogger(typeof(MailManipulator));
        /// <summary>
        /// Prefix for the error lines written by the recurrence helpers, so a log entry shows both
        /// the class and the method that failed.
        /// </summary>
        private const string CLASS_NAME = "MailManipulator";

        #region Private Static Members
        /// <summary>
        /// Temporary attachment files written for this item; release_attachment_Data deletes them.
        /// </summary>
        internal List<string> m_tempPathAttachment = new List<string>();

        #region Private Methods
        /// <summary>
        /// Parses an RTF string into its group tree. It registers a structure-building listener
        /// and, when the LogParser setting is on, a file logger as well. It returns the root group,
        /// or null if anything in setup or parsing throws.
        /// </summary>
        private Itenso.Rtf.IRtfGroup ParseRtf(string p_RTFBody)
        {
            const bool ignoreContentAfterRootGroup = true;
            Itenso.Rtf.IRtfGroup rtfStructure;
            Itenso.Rtf.Parser.RtfParserListenerFileLogger parserLogger = null;
            // A new ProgramSettings is created on each call, so every parse reads the current
            // LogParser and LogDirectory values.
            ProgramSettings setting = new ProgramSettings();
            try
            {
                if (setting.LogParser)
                {
                    // The log file name is built from LogDirectory with a ".parser.log" suffix.
                    // Creating the logger sits inside the try, so a failure here also makes the
                    // method return null.
                    parserLogger = new Itenso.Rtf.Parser.RtfParserListenerFileLogger(
                        setting.BuildDestinationFileName(setting.LogDirectory, ".parser.log"));
                }
                // The structure builder collects the group tree as the parser reports events; its
                // StructureRoot is the result read after Parse.
                Itenso.Rtf.Parser.RtfParserListenerStructureBuilder structureBuilder = new Itenso.Rtf.Parser.RtfParserListenerStructureBuilder();
                Itenso.Rtf.Parser.RtfParser parser = new Itenso.Rtf.Parser.RtfParser(new Itenso.Rtf.IRtfParserListener[] { structureBuilder });
                
                parser.IgnoreContentAfterRootGroup = ignoreContentAfterRootGroup; // ignores clipboard
                if (parserLogger != null)
                {
                    // The file logger is added as a second listener, so it gets the same events as
                    // the structure builder.
                    parser.AddParserListener(parserLogger);
                }
                parser.Parse(new Itenso.Rtf.Support.RtfSource(p_RTFBody));
                // StructureRoot is read only after Parse returns normally. If Parse throws, the
                // catch below returns null instead.
                rtfStructure = structureBuilder.StructureRoot;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message + "\n" + ex.StackTrace);
                // Callers must handle null, because any exception, including bad RTF, ends up
                // here.
                return null;
            }
            return rtfStructure;
        }
        /// <summary>
        /// Interprets a parsed group tree into an RTF document. When SaveImage is on, it first sets
        /// up an image converter that writes embedded pictures to DestinationDirectory. After the
        /// document is built, it deletes every image file the converter wrote.
        /// </summary>
        private Itenso.Rtf.IRtfDocument InterpretRtf(Itenso.Rtf.IRtfGroup p_rtfStructure, Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter p_imageAdapter)
        {
            Itenso.Rtf.IRtfDocument rtfDocument = null;
            Itenso.Rtf.Interpreter.RtfInterpreterListenerFileLogger interpreterLogger = null;
            ProgramSettings setting = new ProgramSettings();
            Itenso.Rtf.Converter.Image.RtfImageConverter imageConverter = null;
            Itenso.Rtf.Converter.Image.RtfImageConvertSettings convertSettings;
            try
            {
                // With SaveImage off, no converter is made and BuildDoc gets a null converter, so
                // no image files are written by this call.
                if (setting.SaveImage)
                {
                    convertSettings = new Itenso.Rtf.Converter.Image.RtfImageConvertSettings(p_imageAdapter);

                    convertSettings.ImagesPath = setting.DestinationDirectory;
                    convertSettings.BackgroundColor = setting.ImageBackgroundColor;
                    if (setting.ExtendedImageScale)
                    {
                        // 1 / 2F is float division and gives 0.5, which is stored as the scale
                        // extension. Integer 1 / 2 would give 0.
                        convertSettings.ScaleExtension = 1 / 2F;
                    }
                    imageConverter = new Itenso.Rtf.Converter.Image.RtfImageConverter(convertSettings);
                }
                // Failures from building the document or deleting the images are logged here, and
                // the method returns whatever rtfDocument holds at that point, which is null if
                // BuildDoc itself threw.
                try
                {
                    // interpreterLogger is never assigned in this method, so BuildDoc always gets
                    // a null logger here. When SaveImage is off, imageConverter is also null and
                    // there are no images to delete.
                    rtfDocument = Itenso.Rtf.Support.RtfInterpreterTool.BuildDoc(p_rtfStructure, interpreterLogger, imageConverter);
                    if (imageConverter != null)
                    {
                        // Every file the converter produced during BuildDoc is removed here. As a
                        // result, DestinationDirectory holds none of this call's images once the
                        // method returns.
                        foreach (Itenso.Rtf.Converter.Image.IRtfConvertedImageInfo convertedImageInfo in imageConverter.ConvertedImages)
                        {
                            // The empty-name and existence checks skip entries with no file and
                            // files already gone, so File.Delete only runs on real paths.
                            if (!string.IsNullOrEmpty(convertedImageInfo.FileName) && File.Exists(convertedImageInfo.FileName))
                                File.Delete(convertedImageInfo.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error(ex.Message + "\n" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers reading settings and building the converter. In that
                // case no document was attempted, so the method returns null.
                m_objLogFile.Error(ex.Message + "\n" + ex.StackTrace);
                return null;
            }
            return rtfDocument;
        }

        #endregion

        #region Public Methods
         
       

        #region Functions
        /// <summary>
        /// Deletes each path in m_tempPathAttachment and then sets the list to null. Each deletion
        /// has its own try, so one locked or missing file does not stop the rest. After this call
        /// the field is null, so a second call skips the loop. Any code that adds to the list
        /// afterwards would hit a null list.
        /// </summary>
        public void release_attachment_Data()
        {
            try
            {
                if (m_tempPathAttachment != null)
                {
                    foreach (string tempPath in m_tempPathAttachment)
                    {
                        try
                        {
                            // Failures from File.Delete are swallowed without logging, so a file
                            // that could not be deleted stays on disk with no trace.
                            System.IO.File.Delete(tempPath);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                // The list is dropped whether or not every delete succeeded, so paths that failed
                // are no longer tracked.
                m_tempPathAttachment = null;
            }
            catch (Exception)
            {
                
                
            }
        }
        /// <summary>
        /// Builds a sentence such as "Occurs every 2 days effective &lt;start&gt; from
        /// &lt;times&gt;" and stores it on the item. An AppointmentItem gets it in RecurrenceString
        /// and a TaskItem in Recurrence. Any other object type leaves both locals null, so nothing
        /// is read or written. The argument itself is never reassigned.
        /// </summary>
        public void SetRecurrenceString(ref object p_objAppointmentItem)
        {
            Recurrence recurDetails = null;

            string recurString = null;
            DateTime RangeStart;
            DateTime RangeEnd;
            Daily dailyRecur = null;
            Monthly monthlyRecur = null;
            Yearly yearlyRecur = null;
            string timings = null;
            AppointmentItem objAppointmentItem = null;
            TaskItem objTaskItem = null;
            try
            {
                // The item is used through a typed local after an is check, so the rest of the
                // method works on whichever of the two types matched.
                if (p_objAppointmentItem is AppointmentItem)
                    objAppointmentItem = (AppointmentItem)p_objAppointmentItem;
                else if (p_objAppointmentItem is TaskItem)
                {
                    objTaskItem = (TaskItem)p_objAppointmentItem;
                }
            }
            catch (Exception)
            {

            }

            try
            {
                if (objAppointmentItem != null)
                {
                    // The times part uses only the short time of Start and End, for example "9:00
                    // AM to 10:00 AM", in the current culture's format. Tasks take it from
                    // StartDate and EndDate instead.
                    timings = objAppointmentItem.Start.ToShortTimeString() + " to " + objAppointmentItem.End.ToShortTimeString();
                    recurDetails = objAppointmentItem.RecurrenceObject;
                }
                else if (objTaskItem != null)
                {
                    timings = objTaskItem.StartDate.ToShortTimeString() + " to " + objTaskItem.EndDate.ToShortTimeString();
                    recurDetails = objTaskItem.ObjectRecurrence;
                }
                if (recurDetails != null)
                {
                    // RangeStart is read for every pattern. RangeEnd is read only in branches
                    // where NoEndDate is false, because only those add an "until" clause.
                    RangeStart = recurDetails.RecurrenceStartDate;

                    // The pattern is matched by its ToString name without regard to case. A name
                    // other than daily, weekly, monthly or yearly matches no branch and leaves
                    // recurString null.
                    string occuringFreq = recurDetails.RecurrencePattern.ToString();
                    if (occuringFreq.ToLower().Equals("daily"))
                    {
                        dailyRecur = recurDetails.DailyRecurrence;
                        // With no end date, every sentence ends with "effective <start> from
                        // <times>" and has no "until" part.
                        if (dailyRecur.NoEndDate)
                        {
                            // EveryWeekDay wins over Interval, so a weekday-only daily pattern
                            // never mentions its interval.
                            if (dailyRecur.EveryWeekDay)
                            {
                                recurString = "Occurs every weekday effective " + RangeStart.ToShortDateString() + " from " + timings;
                            }
                            else
                            {
                                int interval = dailyRecur.Interval;
                                // Only intervals above 1 are spelled out. An interval of 1, 0 or a
                                // negative number all give "every day".
                                if (interval > 1)
                                {
                                    recurString = "Occurs every " + interval.ToString() + " days effective " + RangeStart.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs every day effective " + RangeStart.ToShortDateString() + " from " + timings;
                                }
                            }
                        }
                        else
                        {
                            RangeEnd = recurDetails.RecurrenceEndDate;
                            if (dailyRecur.EveryWeekDay)
                            {
                                // Start and end are compared as short date strings, so the time of
                                // day is ignored. When both fall on the same calendar date, the
                                // sentence drops both the "effective" and the "until" dates.
                                // Example: start and end both on 3/1 give "Occurs every weekday
                                // from 9:00 AM to 10:00 AM".
                                if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                {
                                    recurString = "Occurs every weekday effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs every weekday from " + timings;
                                }

                              
                            }
                            else
                            {
                                // Same interval rule as the no-end-date case, combined with the
                                // same-date check that decides whether the date range is shown.
                                int interval = dailyRecur.Interval;
                                if (interval > 1)
                                {
                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {

                                        recurString = "Occurs every " + interval.ToString() + " days effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                    }
                                    else
                                    {

                                        recurString = "Occurs every " + interval.ToString() + " days from " + timings;
                                    }

                                }
                                else
                                {
                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {
                                        recurString = "Occurs every day effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                    }
                                    else
                                    {
                                        recurString = "Occurs every day from " + timings;
                                    }
                                }
                            }
                        }

                    }
                    else if (occuringFreq.ToLower().Equals("weekly"))
                    {

                        // The weekly branch reads its own Interval and a day list. The days are
                        // turned into words before any sentence is built.
                        TORTEZA.SysMessagingItems.Weekly weeklyRecur = recurDetails.WeeklyRecurrence;
                        int interval = weeklyRecur.Interval;
                        string weekdays = weeklyRecur.WeekDays;

                        // MapWeekDays rewrites the list in place. For example, "1;3;5" becomes
                        // "Monday,Wednesday and Friday". If it fails, the list keeps its trimmed
                        // raw text.
                        MapWeekDays(ref weekdays);
                        if (weeklyRecur.NoEndDate)
                        {
                            if (interval > 1)
                            {
                                // Example: interval 2 and days "1;3" give "Occurs every 2 weeks on
                                // Monday and Tuesday..." only if the codes are 1 and 2. With "1;3"
                                // the days read "Monday and Wednesday". With interval 1 the "weeks
                                // on" wording is left out.
                                recurString = "Occurs every " + interval.ToString() + " weeks on " + weekdays +" effective " + RangeStart.ToShortDateString() + " from " + timings;
                            }
                            else
                            {
                                recurString = "Occurs every " + weekdays + " effective " + RangeStart.ToShortDateString() + " from " + timings;
                            }
                        }
                        else
                        {
                            // The rest of the weekly branch follows the same pattern as the daily
                            // one: the interval decides whether "every N weeks on" appears, and
                            // the same-date check decides whether the date range is shown.
                            RangeEnd = recurDetails.RecurrenceEndDate;

                            if (interval > 1)
                            {
                                if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                {
                                    recurString = "Occurs every " + interval.ToString() + " weeks on " + weekdays + " effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs every " + interval.ToString() + " weeks on " + weekdays + " from " + timings;
                                }

                            }
                            else
                            {
                                if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                {
                                    recurString = "Occurs every " + weekdays + " effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs every " + weekdays + " from " + timings;
                                }
                            }
                        }
                    }
                    else if (occuringFreq.ToLower().Equals("monthly"))
                    {

                        monthlyRecur = recurDetails.MonthlyRecurrence;
                        // Monthly sentences split on the subtype. The day subtype names a day of
                        // the month, and the relative subtype names an ordinal weekday. Any other
                        // subtype value assigns nothing.
                        RecSubType recurType = monthlyRecur.RecSubType;
                        int interval = monthlyRecur.Interval;
                        if (monthlyRecur.NoEndDate)
                        {
                            if (recurType == RecSubType.day)
                            {


                                // Example: DayOfMonth 15 and interval 3 give "Occurs day 15 of
                                // every 3 months effective <start> from <times>".
                                if (interval > 1)
                                {
                                    recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every " + interval.ToString() + " months effective " + RangeStart.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every months effective " + RangeStart.ToShortDateString() + " from " + timings;
                                }
                            }
                            else if (recurType == RecSubType.relative)
                            {
                                // A missing RepeatforUnit is filled from Week and stored back on
                                // the monthly recurrence object. For example, Week 2 becomes
                                // "Second". Later reads of that object then see the word rather
                                // than null.
                                if (monthlyRecur.RepeatforUnit == null)
                                {
                                    monthlyRecur.RepeatforUnit = GetStringFromNumber(monthlyRecur.Week);

                                }
                                if (interval > 1)
                                {
                                    string WeekDays = "";
                                    // getWeekDays accepts either day names, which it passes
                                    // through, or "x.N" codes. It collapses Monday to Friday into
                                    // "Weekday" and Saturday with Sunday into "Weekend".
                                    WeekDays = getWeekDays(monthlyRecur.Week_Day);
                             
                                    // Example: RepeatforUnit "Second", days "Tuesday" and interval
                                    // 2 give "Occurs the Second Tuesday of every 2 months
                                    // effective <start> from <times>".
                                    recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays + " of every " + interval.ToString() + " months effective " + RangeStart.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    string WeekDays = "";
                                    WeekDays = getWeekDays(monthlyRecur.Week_Day);
                                

                                    recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays + " of every months effective "  + RangeStart.ToShortDateString() + " from " + timings;
                                }
                            }
                        }
                        else
                        {
                            // RangeEnd is read only in this branch, which has an end date. The day
                            // and relative sentences below add "until <end>" unless start and end
                            // share a calendar date.
                            RangeEnd = recurDetails.RecurrenceEndDate;
                            if (recurType == RecSubType.day)
                            {
                              

                                if (interval > 1)
                                {


                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {
                                        recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every " + interval.ToString() + " months effective " + RangeStart.ToShortDateString() 
                                            + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                    }
                                    else
                                    {
                                        recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every " + interval.ToString() + " months from " + timings;
                                    }
                                }
                                else
                                {
                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {
                                        recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every months effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                    }
                                    else
                                    {
                                        recurString = "Occurs day " + monthlyRecur.DayOfMonth + " of every months from " + timings;
                                    }
                                }
                            }
                            else if (recurType == RecSubType.relative)
                            {

                                // The same fill-in as in the no-end-date branch. This runs on
                                // every call where the value is still null, and has no effect once
                                // a word has been stored.
                                if (monthlyRecur.RepeatforUnit == null)
                                {
                                    monthlyRecur.RepeatforUnit = GetStringFromNumber(monthlyRecur.Week);

                                }
                                if (interval > 1)
                                {
                                    string WeekDays = "";
                                    // The day text is worked out before the same-date check, so
                                    // both sentence forms below use the same wording.
                                    WeekDays = getWeekDays(monthlyRecur.Week_Day);
                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {

                                        recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays + " of every " + interval.ToString() 
                                            + " months effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
 
                                    }
                                    else
                                    {
                                        recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays + " of every " + interval.ToString() + " months from " + timings;
                                    }

                                }
                                else
                                {
                                    string WeekDays = "";
                                    WeekDays = getWeekDays(monthlyRecur.Week_Day);
                                    if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                    {
                                        recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays  + " of every months effective "  + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                    }
                                    else
                                    {
                                        recurString = "Occurs the " + monthlyRecur.RepeatforUnit + " " + WeekDays + " of every months from " + timings;
                                    }
                                }
                            }
                        }
                    }
                    else if (occuringFreq.ToLower().Equals("yearly"))
                    {
                        // Yearly sentences name the month through MonthOfYearEnum.ToString(). The
                        // day subtype adds DayOfMonth. Every other subtype is treated as relative
                        // and uses RepeatforUnit and WeekDaysEnum.
                        yearlyRecur = recurDetails.YearlyRecurrence;
                        int interval = yearlyRecur.Interval;
                        RecSubType recurType = yearlyRecur.RecSubType;
                        if (yearlyRecur.NoEndDate)
                        {
                            if (recurType == RecSubType.day)
                            {
                                recurString = "Occurs every " + yearlyRecur.MonthOfYearEnum.ToString() + " " + yearlyRecur.DayOfMonth + " effective " + RangeStart.ToShortDateString() + " from " + timings;
                            }
                            else
                            {
                                // Unlike the monthly branch, RepeatforUnit is used exactly as
                                // stored here. A null value becomes empty text in the
                                // concatenation.
                                recurString = "Occurs the " + yearlyRecur.RepeatforUnit + " " + yearlyRecur.WeekDaysEnum.ToString() + " of " + yearlyRecur.MonthOfYearEnum.ToString() + " effective " + RangeStart.ToShortDateString() + " from " + timings;
                            }
                        }
                        else
                        {
                            // The end-date branch for yearly patterns follows the same same-date
                            // rule as the other patterns.
                            RangeEnd = recurDetails.RecurrenceEndDate;
                            if (recurType == RecSubType.day)
                            {
                                if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                {
                                    recurString = "Occurs every " + yearlyRecur.MonthOfYearEnum.ToString() + " " + yearlyRecur.DayOfMonth + " effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs every " + yearlyRecur.MonthOfYearEnum.ToString() + " " + yearlyRecur.DayOfMonth + " from " + timings;
                                }
                            }
                            else
                            {
                                if (RangeStart.ToShortDateString() != RangeEnd.ToShortDateString())
                                {
                                    recurString = "Occurs the " + yearlyRecur.RepeatforUnit + " " + yearlyRecur.WeekDaysEnum.ToString() + " of " + yearlyRecur.MonthOfYearEnum.ToString() + " effective " + RangeStart.ToShortDateString() + " until " + RangeEnd.ToShortDateString() + " from " + timings;
                                }
                                else
                                {
                                    recurString = "Occurs the " + yearlyRecur.RepeatforUnit + " " + yearlyRecur.WeekDaysEnum.ToString() + " of " + yearlyRecur.MonthOfYearEnum.ToString() + " from " + timings;
                                }
                            }
                        }
                    }
                }

                // recurString can still be null here when the item has no recurrence or the pattern
                // was not one of the four handled names.
                if (objAppointmentItem != null)
                    objAppointmentItem.RecurrenceString = recurString;
                else if (objTaskItem != null)
                {
                    // Assignment happens only after the whole sentence is built. An exception in
                    // any branch above skips it and leaves the item's existing value in place.
                    objTaskItem.Recurrence = recurString;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged with the class and method name, for example when the
                // pattern's sub-object, such as DailyRecurrence, is null. The caller never sees
                // them.
                m_objLogFile.Error(CLASS_NAME + " ===> SetRecurrenceString " , exc);
            }

            recurDetails = null;
            recurString = null;
            dailyRecur = null;
            monthlyRecur = null;
            yearlyRecur = null;
            timings = null;
        }
        /// <summary>
        /// Puts the appointment in an object local so it can be passed by ref to the general
        /// overload. The two overloads share no other state.
        /// </summary>
        public void SetRecurrenceString(ref AppointmentItem p_objAppointmentItem)
        {
            try
            {
                object o = p_objAppointmentItem;
                // The object overload catches and logs its own errors, so this outer catch only
                // sees failures from the call itself.
                SetRecurrenceString(ref o);
               
            }
            catch (Exception)
            {

            }
            
        }
        /// <summary>
        /// Turns a day specification into readable text. If it already contains a day name, it is
        /// kept as is. Otherwise, ';'-separated tokens are split on '.' and the second part is read
        /// as a day number, with 0 for Sunday and 1 to 6 for Monday to Saturday. The result is
        /// joined with ';' and then collapsed to "Weekday" or "Weekend" when it matches exactly
        /// those sets.
        /// </summary>
        private string getWeekDays(string p_WeekDays)
        {
            string retWeekDays = "";
          
            try
            {
                 // Any day name or the words Weekday or WeekendDay anywhere in the text send it
                 // down the pass-through path, so mixed text is never parsed.
                 if ((p_WeekDays.Contains("Monday"))
                 || (p_WeekDays.Contains("Tuesday"))
                 || (p_WeekDays.Contains("Wednesday"))
                 || (p_WeekDays.Contains("Thursday"))
                 || (p_WeekDays.Contains("Friday"))
                 || (p_WeekDays.Contains("Saturday"))
                 || (p_WeekDays.Contains("Sunday"))
                 || (p_WeekDays.Contains("Weekday"))
                 || (p_WeekDays.Contains("WeekendDay")))
                 {
                     retWeekDays = p_WeekDays;
                 }
                 else
                 {
                     var arrWeekDays = p_WeekDays.Split(';');
                     foreach (string strWeekDays in arrWeekDays)
                     {
                         // Only the part after the first dot is used. A token with no dot makes
                         // the [1] index throw. The catch then logs it and the days collected so
                         // far are returned.
                         string[] oWeekDays = strWeekDays.Split('.');
                         string sWeekDays = oWeekDays[1];

                         // Numbers outside 0 to 6, or text that is not a plain digit, add nothing,
                         // so such tokens simply drop out of the result.
                         switch (sWeekDays)
                         {
                             case "1":
                                 retWeekDays = retWeekDays + "Monday" + ";";
                                 break;
                             case "2":
                                 retWeekDays = retWeekDays + "Tuesday" + ";";
                                 break;
                             case "3":
                                 retWeekDays = retWeekDays + "Wednesday" + ";";
                                 break;
                             case "4":
                                 retWeekDays = retWeekDays + "Thursday" + ";";
                                 break;
                             case "5":
                                 retWeekDays = retWeekDays + "Friday" + ";";
                                 break;
                             case "6":
                                 retWeekDays = retWeekDays + "Saturday" + ";";
                                 break;
                             case "0":
                                 retWeekDays = retWeekDays + "Sunday" + ";";
                                 break;
                             default:
                                 break;
                         }

                     }
                 }
                 // The five workdays with no weekend day collapse to "Weekday". Example:
                 // "a.1;a.2;a.3;a.4;a.5" gives "Weekday". Adding "a.6" stops the collapse and
                 // keeps the full list.
                 if (retWeekDays.Contains("Monday") && retWeekDays.Contains("Tuesday") && retWeekDays.Contains("Wednesday")
                     && retWeekDays.Contains("Thursday") && retWeekDays.Contains("Friday") && !retWeekDays.Contains("Saturday")
                     && !retWeekDays.Contains("Sunday"))
                 {
                     retWeekDays = "Weekday";
                 }
                 // Saturday and Sunday with no workday collapse to "Weekend". Since this check
                 // runs after the first one, a string already set to "Weekday" holds no day names
                 // and passes through unchanged.
                 if(!retWeekDays.Contains("Monday") && !retWeekDays.Contains("Tuesday") && !retWeekDays.Contains("Wednesday")
                     && !retWeekDays.Contains("Thursday") && !retWeekDays.Contains("Friday") &&  retWeekDays.Contains("Saturday")
                     &&  retWeekDays.Contains("Sunday"))
                 {
                     retWeekDays = "Weekend";
                 }


            }
            catch (Exception exc)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> getWeekDays " , exc);
            }
         

            // Removes the trailing ';' left by the loop. Example: "Monday;Wednesday;" becomes
            // "Monday;Wednesday". Null input throws in the try and returns "".
            return retWeekDays.TrimEnd(';');
        }
        /// <summary>
        /// Maps a week number to the word used in relative monthly sentences. 1 to 4 give First to
        /// Fourth, and 5, 6 and 7 all give "Last". Any other value, including 0 and negatives,
        /// gives an empty string.
        /// </summary>
        private string GetStringFromNumber(int pNumber)
        {


            string pNumString = "";
            try
            {

                switch (pNumber.ToString())
                {
                    case "1":
                        pNumString = "First";
                        break;
                    case "2":
                        pNumString = "Second";
                        break;
                    case "3":
                        pNumString = "Third";
                        break;

                    case "4":
                        pNumString = "Fourth";
                        break;
                    case "5":
                        pNumString = "Last";
                        break;
                    case "6":
                        pNumString = "Last";
                        break;
                    case "7":
                        pNumString = "Last";
                        break;

                }
            }
            catch (Exception exc)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> GetStringFromNumber " , exc);
            }

            return pNumString;


        }
        /// <summary>
        /// Rewrites a ';'-separated day list into words joined by commas, with " and " before the
        /// last day. Digits 0 to 6 map with 0 as Sunday, and names are matched without regard to
        /// case. The parameter is overwritten with the result only when the whole mapping succeeds.
        /// </summary>
        private void MapWeekDays(ref string p_weekDays)
        {
            string converted = string.Empty;
            try
            {
                // The trimmed value is assigned to the parameter before anything else. If a later
                // step throws, the caller still gets the trimmed text, not the original.
                p_weekDays = p_weekDays.Trim();
                string[] strWeekDays = p_weekDays.Split(';');
                for (var i = 0; i < strWeekDays.Length; i++)
                {
                    string strWeekDay = strWeekDays[i];
                    if (strWeekDay.Equals("0"))
                    {
                        converted += "Sunday";
                    }
                    else if (strWeekDay.Equals("1"))
                    {
                        converted += "Monday";
                    }
                    else if (strWeekDay.Equals("2"))
                    {
                        converted += "Tuesday";
                    }
                    else if (strWeekDay.Equals("3"))
                    {
                        converted += "Wednesday";
                    }
                    else if (strWeekDay.Equals("4"))
                    {
                        converted += "Thursday";
                    }
                    else if (strWeekDay.Equals("5"))
                    {
                        converted += "Friday";
                    }
                    else if (strWeekDay.Equals("6"))
                    {
                        converted += "Saturday";
                    }
                    else
                    {
                        // A token that is neither a digit nor a day name adds no text, but it
                        // still gets the comma below.
                        switch (strWeekDay.ToLower())
                        {
                            case "monday":
                                converted += "Monday";
                                break;
                            case "tuesday":
                                converted += "Tuesday";
                                break;
                            case "wednesday":
                                converted += "Wednesday";
                                break;
                            case "thursday":
                                converted += "Thursday";
                                break;
                            case "friday":
                                converted += "Friday";
                                break;
                            case "saturday":
                                converted += "Saturday";
                                break;
                            case "sunday":
                                converted += "Sunday";
                                break;

                        }
                    }
                    // A comma follows every token, so the string always ends with one. The Trim
                    // below strips it, along with any leading comma left by an unrecognised first
                    // token.
                    converted += ",";
                }
                converted = converted.Trim(',');
                // A single day has no comma after trimming and is returned alone, for example "5"
                // gives "Friday".
                if (converted.Contains(","))
                {
                    // Takes everything from the last comma to the end. Example: for
                    // "Monday,Wednesday,Friday" this is ",Friday". The Replace then gives
                    // "Monday,Wednesday and Friday". There is no space after the other commas.
                    string lastDay = converted.Substring(converted.LastIndexOf(','), converted.Length - converted.LastIndexOf(','));
                    converted = converted.Replace(lastDay,
                        " and " + lastDay.Replace(",", ""));
                }

                p_weekDays = converted;
            }
            catch (Exception exc)
            {
                // Null input makes Trim throw before any assignment, so the reference argument
                // stays null and only a log entry is written.
                m_objLogFile.Error(CLASS_NAME + " ===> MapWeekDays  " , exc);
               
            }
        }
        #endregion
        #endregion

        #endregion
        #endregion
    }
}

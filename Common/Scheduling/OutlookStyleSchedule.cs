/*
 * Keeps a recurring schedule's settings as named values through the base class and works out when
 * the next occurrence falls after a given time. GetNextScheduledEventAfter picks the daily,
 * weekly, monthly or yearly routine from RecurrencePattern. That routine reads its own
 * pattern-type property to choose a rule, then steps forward until it passes the given time. It
 * steps from StartingDateTime, or from the given time when that time is itself an occurrence.
 * IsPastLastEvent applies the end rule chosen by RangeOfRecurrence. Every setter stores its value
 * and then calls NotifyScheduleChanged, so the changes SetInitialValues makes during construction
 * notify too.
 */
namespace Common.Scheduling {
    using System;
    
    
    public class OutlookStyleSchedule : ScheduleBase {
        
        /// <summary>
        /// Keys for the named values behind the properties below. Each property reads and writes
        /// only under its own key, so changing a key's text leaves any value stored under the old
        /// text unread.
        /// </summary>
        private const string STARTING_DTM = "StartingDateTime";
        
        private const string RECURRENCE_PATTERN = "RecurrencePattern";
        
        private const string RANGE_OF_RECURRENCE = "RangeOfRecurrence";
        
        private const string END_AFTER_OCCURENCES_COUNT = "EndAfterOccurrencesCount";
        
        private const string SCHEDULED_DAILY_RECURRENCE_PATTERN = "ScheduledDailyRecurrencePattern";
        
        private const string SCHEDULED_MONTHLY_RECURRENCE_PATTERN = "ScheduledMonthlyRecurrencePattern";
        
        private const string SCHEDULED_YEARLY_RECURRENCE_PATTERN = "ScheduledYearlyRecurrencePattern";
        
        private const string DAILY_RECURRENCE_PATTERN_TYPE = "DailyRecurrencePatternType";
        
        private const string DAILY_RECURRENCE_PATTERN_RECUR_EVERY_DAYS = "DailyRecurrenceRecurEveryDays";
        
        private const string WEEKLY_RECURRENCE_PATTERN_DAYS_OF_WEEK = "WeeklyRecurrenceDaysOfWeek";
        
        private const string WEEKLY_RECURRENCE_PATTERN_RECUR_EVERY_WEEKS = "WeeklyRecurrenceRecurEveryWeeks";
        
        private const string MONTHLY_RECURRENCE_PATTERN_TYPE = "MonthlyRecurrencePatternType";
        
        private const string MONTHLY_RECURRENCE_PATTERN_DAY_N_OF_MONTHS = "MonthlyRecurrenceDayNOfMonths";
        
        private const string MONTHLY_RECURRENCE_PATTERN_RECUR_EVERY_N_MONTHS = "MonthlyRecurrenceRecurEveryNMonths";
        
        private const string MONTHLY_RECURRENCE_PATTERN_THE_NTH_DAYOFWEEK_OF_MONTH = "MonthlyRecurrenceTheNthDayOfWeekOfMonth";
        
        private const string MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_N_MONTHS = "MonthlyRecurrenceDayOfWeekRecurEveryNMonths";
        
        private const string MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_MONTHS = "MonthlyRecurrenceDayOfWeekRecurEveryMonths";
        
        private const string YEARLY_RECURRENCE_PATTERN_TYPE = "YearlyRecurrencePatternType";
        
        private const string YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH = "YearlyRecurrenceRecurEveryMonth";
        
        private const string YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH_DAY_OF_MONTH = "YearlyRecurrenceRecurEveryMonthDayOfMonth";
        
        private const string YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK = "YearlyRecurrenceTheNthWeek";
        
        private const string YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_DAY_OF_WEEK = "YearlyRecurrenceTheNthWeekDayOfWeek";
        
        private const string YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_MONTH = "YearlyRecurrenceTheNthWeekMonth";
        
        private const string END_BY_DTM = "EndByDateTime";
        
        /// <summary>
        /// SetInitialValues runs only after the base constructor has finished. Because it is
        /// virtual, an override in a derived class runs before that class's own constructor body,
        /// so it cannot rely on fields set there.
        /// </summary>
        public OutlookStyleSchedule(string subject, System.TimeSpan duration) : 
                base(subject, duration) {
            this.SetInitialValues();
        }
        
        /// <summary>
        /// Without arguments the schedule gets the subject "Default Schedule" and the largest
        /// possible TimeSpan as its event duration, then the same initial values as the other
        /// constructor.
        /// </summary>
        public OutlookStyleSchedule() : 
                base("Default Schedule", System.TimeSpan.MaxValue) {
            this.SetInitialValues();
        }
        
        /// <summary>
        /// Anchor for every rule when the reference time is not itself an occurrence. The weekly
        /// routine also counts weeks from it in every case to decide which weeks qualify.
        /// </summary>
        public System.DateTime StartingDateTime {
            get {
                return this.GetDateTimeValue(STARTING_DTM);
            }
            set {
                this.SetValue(STARTING_DTM, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Stored as the enum member's name and parsed back on read, with Daily passed as the
        /// default. This is the value GetNextScheduledEventAfter switches on.
        /// </summary>
        public Common.Util.ScheduledRecurrencePattern RecurrencePattern {
            get {
                return ((Common.Util.ScheduledRecurrencePattern)(this.GetEnumValue(RECURRENCE_PATTERN, typeof(Common.Util.ScheduledRecurrencePattern), Common.Util.ScheduledRecurrencePattern.Daily)));
            }
            set {
                this.SetValue(RECURRENCE_PATTERN, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Chooses which limit IsPastLastEvent checks: EndAfterOccurrences for
        /// EndAfterNOccurrences, EndByDateTime for EndBy, or no limit for NoEndDate.
        /// </summary>
        public Common.Util.ScheduledRangeOfRecurrence RangeOfRecurrence {
            get {
                return ((Common.Util.ScheduledRangeOfRecurrence)(this.GetEnumValue(RANGE_OF_RECURRENCE, typeof(Common.Util.ScheduledRangeOfRecurrence), Common.Util.ScheduledRangeOfRecurrence.NoEndDate)));
            }
            set {
                this.SetValue(RANGE_OF_RECURRENCE, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Compared with &gt;= against the occurrence index passed to IsPastLastEvent. With 3, an
        /// index of 3 or more counts as past the last event.
        /// </summary>
        public int EndAfterOccurrences {
            get {
                return this.GetIntValue(END_AFTER_OCCURENCES_COUNT);
            }
            set {
                this.SetValue(END_AFTER_OCCURENCES_COUNT, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Compared with a strict &gt;, so an occurrence falling exactly on this time is still not
        /// past the last event.
        /// </summary>
        public System.DateTime EndByDateTime {
            get {
                return this.GetDateTimeValue(END_BY_DTM);
            }
            set {
                this.SetValue(END_BY_DTM, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Kept under its own key, apart from DailyRecurrencePatternType.
        /// GetNextDailyScheduledEventAfter reads only DailyRecurrencePatternType, so setting this
        /// property does not change which daily rule runs.
        /// </summary>
        public Common.Util.ScheduledDailyRecurrencePattern ScheduledDailyRecurrencePattern {
            get {
                return ((Common.Util.ScheduledDailyRecurrencePattern)(this.GetEnumValue(SCHEDULED_DAILY_RECURRENCE_PATTERN, typeof(Common.Util.ScheduledDailyRecurrencePattern), Common.Util.ScheduledDailyRecurrencePattern.EveryNDays)));
            }
            set {
                this.SetValue(SCHEDULED_DAILY_RECURRENCE_PATTERN, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Kept apart from MonthlyRecurrencePatternType, which is the value
        /// GetNextMonthlyScheduledEventAfter switches on.
        /// </summary>
        public Common.Util.ScheduledMonthlyRecurrencePattern ScheduledMonthlyRecurrencePattern {
            get {
                return ((Common.Util.ScheduledMonthlyRecurrencePattern)(this.GetEnumValue(SCHEDULED_MONTHLY_RECURRENCE_PATTERN, typeof(Common.Util.ScheduledMonthlyRecurrencePattern), Common.Util.ScheduledMonthlyRecurrencePattern.DayNOfEveryNMonths)));
            }
            set {
                this.SetValue(SCHEDULED_MONTHLY_RECURRENCE_PATTERN, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Kept apart from YearlyRecurrencePatternType, which is the value
        /// GetNextYearlyScheduledEventAfter switches on.
        /// </summary>
        public Common.Util.ScheduledYearlyRecurrencePattern ScheduledYearlyRecurrencePattern {
            get {
                return ((Common.Util.ScheduledYearlyRecurrencePattern)(this.GetEnumValue(SCHEDULED_YEARLY_RECURRENCE_PATTERN, typeof(Common.Util.ScheduledYearlyRecurrencePattern), Common.Util.ScheduledYearlyRecurrencePattern.EveryNMonthNDayOfMonth)));
            }
            set {
                this.SetValue(SCHEDULED_YEARLY_RECURRENCE_PATTERN, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Step, in whole days, of the EveryNDays rule: with 3 and a 09:00 start, occurrences fall
        /// at 09:00 every third day. The stepping loop only moves forward when this is at least 1.
        /// </summary>
        public int DailyRecurrenceRecurEveryDays {
            get {
                return this.GetIntValue(DAILY_RECURRENCE_PATTERN_RECUR_EVERY_DAYS);
            }
            set {
                this.SetValue(DAILY_RECURRENCE_PATTERN_RECUR_EVERY_DAYS, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// The getter copies each stored member into a typed DaysOfWeek array through
        /// ArrayHelper.Append. When GetEnumValues gives null or an empty array, the result is null
        /// rather than an empty array.
        /// </summary>
        public Common.Util.DaysOfWeek[] WeeklyRecurrenceDaysOfWeek {
            get {
                Common.Util.DaysOfWeek[] retVal = null;
                object[] weirdThing = this.GetEnumValues(WEEKLY_RECURRENCE_PATTERN_DAYS_OF_WEEK, typeof(Common.Util.DaysOfWeek));
                if ((weirdThing != null)) {
                    object thing;
                    foreach (var tempLoopVar_thing in weirdThing) {
                        thing = tempLoopVar_thing;
                        retVal = ((Common.Util.DaysOfWeek[])(Common.Util.ArrayHelper.Append(retVal, thing, typeof(Common.Util.DaysOfWeek))));
                    }
                }
                return retVal;
            }
            set {
                // Each chosen day is stored by its enum name in a string array. A null or empty
                // value leaves temp null, so null is what gets stored.
                string[] temp = null;
                if ((value != null)) {
                    Common.Util.DaysOfWeek name;
                    foreach (var tempLoopVar_name in value) {
                        name = tempLoopVar_name;
                        string valString = Common.Util.EnumHelper.GetNameFromValue(typeof(Common.Util.DaysOfWeek), name);
                        temp = Common.Util.StringArrayHelper.Append(temp, valString);
                    }
                }
                this.SetValues(WEEKLY_RECURRENCE_PATTERN_DAYS_OF_WEEK, temp);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// The weekly routine uses this twice. N times 7 days is the search window, and a
        /// candidate's whole weeks since StartingDateTime must be a multiple of N. With 2, only
        /// weeks 0, 2, 4 and so on count.
        /// </summary>
        public int WeeklyRecurrenceRecurEveryWeeks {
            get {
                return this.GetIntValue(WEEKLY_RECURRENCE_PATTERN_RECUR_EVERY_WEEKS);
            }
            set {
                this.SetValue(WEEKLY_RECURRENCE_PATTERN_RECUR_EVERY_WEEKS, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Target day of month for DayNOfEveryNMonths. When the first occurrence is placed, a day
        /// past the month's end is clamped, so 31 becomes 30 in a 30-day month.
        /// </summary>
        public int MonthlyRecurrenceDayNOfMonths {
            get {
                return this.GetIntValue(MONTHLY_RECURRENCE_PATTERN_DAY_N_OF_MONTHS);
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_DAY_N_OF_MONTHS, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Number of single-month steps taken in each pass of the DayNOfEveryNMonths loop. It must
        /// be at least 1 for a pass to move the candidate forward.
        /// </summary>
        public int MonthlyRecurrenceRecurEveryNMonths {
            get {
                return this.GetIntValue(MONTHLY_RECURRENCE_PATTERN_RECUR_EVERY_N_MONTHS);
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_RECUR_EVERY_N_MONTHS, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// GetEnumValue already receives First as its default; the null check still falls back to
        /// First if the call returns null.
        /// </summary>
        public Common.Util.NthWeekOfMonth MonthlyRecurrenceTheNthDayOfWeekOfMonth {
            get {
                Common.Util.NthWeekOfMonth retVal = Common.Util.NthWeekOfMonth.First;
                object val = this.GetEnumValue(MONTHLY_RECURRENCE_PATTERN_THE_NTH_DAYOFWEEK_OF_MONTH, typeof(Common.Util.NthWeekOfMonth), Common.Util.NthWeekOfMonth.First);
                if ((val != null)) {
                    retVal = ((Common.Util.NthWeekOfMonth)(val));
                }
                return retVal;
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_THE_NTH_DAYOFWEEK_OF_MONTH, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Weekday used by the TheNthDayOfWeekOfEveryNMonths rule, together with
        /// MonthlyRecurrenceTheNthDayOfWeekOfMonth.
        /// </summary>
        public Common.Util.DaysOfWeek MonthlyRecurrenceDayOfWeekRecurEveryNMonths {
            get {
                return ((Common.Util.DaysOfWeek)(this.GetEnumValue(MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_N_MONTHS, typeof(Common.Util.DaysOfWeek), Common.Util.DaysOfWeek.Monday)));
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_N_MONTHS, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Month in which the EveryNMonthNDayOfMonth yearly rule places its first occurrence.
        /// </summary>
        public Common.Util.Months YearlyRecurrenceRecurEveryMonth {
            get {
                return ((Common.Util.Months)(this.GetEnumValue(YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH, typeof(Common.Util.Months), Common.Util.Months.January)));
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Day within YearlyRecurrenceRecurEveryMonth for that rule. Each later year clamps it to
        /// that month's length in the new year, and once clamped it stays at the smaller day, since
        /// each step reuses the previous day.
        /// </summary>
        public int YearlyRecurrenceRecurEveryMonthDayOfMonth {
            get {
                return this.GetIntValue(YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH_DAY_OF_MONTH);
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_RECUR_EVERY_MONTH_DAY_OF_MONTH, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Weekday searched for by the TheNthDayOfWeekOfNMonth yearly rule.
        /// </summary>
        public Common.Util.DaysOfWeek YearlyRecurrenceTheNthWeekDayOfWeek {
            get {
                return ((Common.Util.DaysOfWeek)(this.GetEnumValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_DAY_OF_WEEK, typeof(Common.Util.DaysOfWeek), Common.Util.DaysOfWeek.Monday)));
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_DAY_OF_WEEK, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Which occurrence of that weekday within the month the yearly rule uses.
        /// </summary>
        public Common.Util.NthWeekOfMonth YearlyRecurrenceTheNthWeek {
            get {
                return ((Common.Util.NthWeekOfMonth)(this.GetEnumValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK, typeof(Common.Util.NthWeekOfMonth), Common.Util.NthWeekOfMonth.First)));
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Month of the yearly TheNthDayOfWeekOfNMonth rule. Its number is compared with the
        /// start's month to pick the first year searched.
        /// </summary>
        public Common.Util.Months YearlyRecurrenceTheNthWeekMonth {
            get {
                return ((Common.Util.Months)(this.GetEnumValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_MONTH, typeof(Common.Util.Months), Common.Util.Months.January)));
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_THE_NTH_WEEK_MONTH, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// This, not ScheduledDailyRecurrencePattern, is the value the daily routine switches on;
        /// EveryNDays is passed as its default.
        /// </summary>
        public Common.Util.ScheduledDailyRecurrencePattern DailyRecurrencePatternType {
            get {
                return ((Common.Util.ScheduledDailyRecurrencePattern)(this.GetEnumValue(DAILY_RECURRENCE_PATTERN_TYPE, typeof(Common.Util.ScheduledDailyRecurrencePattern), Common.Util.ScheduledDailyRecurrencePattern.EveryNDays)));
            }
            set {
                this.SetValue(DAILY_RECURRENCE_PATTERN_TYPE, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// The value the monthly routine switches on, with DayNOfEveryNMonths passed as its
        /// default.
        /// </summary>
        public Common.Util.ScheduledMonthlyRecurrencePattern MonthlyRecurrencePatternType {
            get {
                return ((Common.Util.ScheduledMonthlyRecurrencePattern)(this.GetEnumValue(MONTHLY_RECURRENCE_PATTERN_TYPE, typeof(Common.Util.ScheduledMonthlyRecurrencePattern), Common.Util.ScheduledMonthlyRecurrencePattern.DayNOfEveryNMonths)));
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_TYPE, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// The value the yearly routine switches on, with EveryNMonthNDayOfMonth passed as its
        /// default.
        /// </summary>
        public Common.Util.ScheduledYearlyRecurrencePattern YearlyRecurrencePatternType {
            get {
                return ((Common.Util.ScheduledYearlyRecurrencePattern)(this.GetEnumValue(YEARLY_RECURRENCE_PATTERN_TYPE, typeof(Common.Util.ScheduledYearlyRecurrencePattern), Common.Util.ScheduledYearlyRecurrencePattern.EveryNMonthNDayOfMonth)));
            }
            set {
                this.SetValue(YEARLY_RECURRENCE_PATTERN_TYPE, value.ToString());
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// Month step of the TheNthDayOfWeekOfEveryNMonths rule, stored under the
        /// DayOfWeekRecurEveryMonths key. Like the other month step, it must be at least 1 for each
        /// loop pass to move forward.
        /// </summary>
        public int MonthlyRecurrenceTheNthDayOfWeekMonths {
            get {
                return this.GetIntValue(MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_MONTHS);
            }
            set {
                this.SetValue(MONTHLY_RECURRENCE_PATTERN_DAYOFWEEK_RECUR_EVERY_MONTHS, value);
                NotifyScheduleChanged();
            }
        }
        
        /// <summary>
        /// With EndAfterNOccurrences only the index decides and the time is ignored. With EndBy
        /// only the time matters, and NoEndDate never ends. An unrecognised range is logged and
        /// treated as not past.
        /// </summary>
        protected override bool IsPastLastEvent(System.DateTime dateTime, int indexOfReccurrenceSinceTheStart) {
            bool retVal = false;
            switch (this.RangeOfRecurrence) {
                case Common.Util.ScheduledRangeOfRecurrence.EndAfterNOccurrences:
                    if ((indexOfReccurrenceSinceTheStart >= this.EndAfterOccurrences)) {
                        retVal = true;
                    }
                    break;
                case Common.Util.ScheduledRangeOfRecurrence.EndBy:
                    if ((dateTime > this.EndByDateTime)) {
                        retVal = true;
                    }
                    break;
                case Common.Util.ScheduledRangeOfRecurrence.NoEndDate:
                    retVal = false;
                    break;
                default:
                    Common.Logging.Logs.Dbg.Log(this, "IsPastLastEvent", ("Unknown ScheduledRangeOfRecurrence value: " + this.RangeOfRecurrence.ToString()));
                    break;
            }
            return retVal;
        }
        
        /// <summary>
        /// An unrecognised pattern is logged and null is returned. The routines below do the same
        /// when their own pattern type is unrecognised.
        /// </summary>
        public override Common.Scheduling.IScheduledEvent GetNextScheduledEventAfter(System.DateTime dateTime, bool dateTimeIsAnEventDateTime) {
            Common.Scheduling.IScheduledEvent retVal = null;
            switch (this.RecurrencePattern) {
                case Common.Util.ScheduledRecurrencePattern.Daily:
                    retVal = this.GetNextDailyScheduledEventAfter(dateTime, dateTimeIsAnEventDateTime);
                    break;
                case Common.Util.ScheduledRecurrencePattern.Monthly:
                    retVal = this.GetNextMonthlyScheduledEventAfter(dateTime, dateTimeIsAnEventDateTime);
                    break;
                case Common.Util.ScheduledRecurrencePattern.Weekly:
                    retVal = this.GetNextWeeklyScheduledEventAfter(dateTime, dateTimeIsAnEventDateTime);
                    break;
                case Common.Util.ScheduledRecurrencePattern.Yearly:
                    retVal = this.GetNextYearlyScheduledEventAfter(dateTime, dateTimeIsAnEventDateTime);
                    break;
                default:
                    Common.Logging.Logs.Dbg.Log(this, "GetNextScheduledEventAfter", ("Unknown recurrence pattern: " + this.RecurrencePattern.ToString()));
                    break;
            }
            return retVal;
        }
        
        /// <summary>
        /// When dateTimeIsAnEventDateTime is true, the walk starts at dateTime itself and steps at
        /// least once, since dateTime &lt;= dateTime. Otherwise it starts at StartingDateTime, so
        /// occurrences keep the start's spacing and time of day. A start already after dateTime is
        /// returned unchanged.
        /// </summary>
        protected ScheduledEvent GetNextDailyScheduledEventAfter(System.DateTime dateTime, bool dateTimeIsAnEventDateTime) {
            ScheduledEvent retVal = null;
            switch (this.DailyRecurrencePatternType) {
                case Common.Util.ScheduledDailyRecurrencePattern.EveryNDays:
                    System.DateTime tempDTM = this.StartingDateTime;
                    if (dateTimeIsAnEventDateTime) {
                        tempDTM = dateTime;
                    }
                    // Example: with a 09:00 start on day 1, a 3-day step and dateTime at 12:00 on
                    // day 4, day 4 09:00 is not after dateTime but day 7 09:00 is, so day 7 09:00
                    // is returned.
                    while ((tempDTM <= dateTime)) {
                        tempDTM = tempDTM + System.TimeSpan.FromDays(this.DailyRecurrenceRecurEveryDays);
                    }
                    // The cast to ScheduledEvent requires GetNewScheduledEvent to return a
                    // ScheduledEvent or null; any other IScheduledEvent throws
                    // InvalidCastException.
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(tempDTM, this.EventDuration)));
                    break;
                case Common.Util.ScheduledDailyRecurrencePattern.EveryWeekday:
                    // Same walk as EveryNDays, except that each step moves to the next weekday
                    // through DateTimeHelper.GetNextWeekdayFollowing instead of by a fixed number
                    // of days.
                    System.DateTime weekdaysTempDTM = this.StartingDateTime;
                    if (dateTimeIsAnEventDateTime) {
                        weekdaysTempDTM = dateTime;
                    }
                    while ((weekdaysTempDTM <= dateTime)) {
                        weekdaysTempDTM = Common.Util.DateTimeHelper.GetNextWeekdayFollowing(weekdaysTempDTM);
                    }
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(weekdaysTempDTM, this.EventDuration)));
                    break;
                default:
                    Common.Logging.Logs.Dbg.Log(this, "GetNextDailyScheduledEventAfter", ("Unknown pattern type: " + this.DailyRecurrencePatternType.ToString()));
                    break;
            }
            return retVal;
        }
        
        protected ScheduledEvent GetNextWeeklyScheduledEventAfter(System.DateTime dateTime, bool dateTimeIsAnEventDateTime) {
            System.DateTime tempDTM = this.StartingDateTime;
            if (dateTimeIsAnEventDateTime) {
                tempDTM = dateTime;
            }
            // The search is capped at one full cycle of N weeks, so any qualifying day must fall
            // inside that cycle.
            System.TimeSpan maxWindow = System.TimeSpan.FromDays((this.WeeklyRecurrenceRecurEveryWeeks * 7));
            // The window is measured from whichever is later, the walk's starting point or
            // dateTime.
            System.DateTime lastDTM = (((tempDTM > dateTime) ? tempDTM : dateTime) + maxWindow);
            // Keeps stepping while the candidate is inside the window and any test fails: it is
            // not a chosen weekday, it is not after dateTime, or its week is not a multiple of N.
            // The week index is whole days since StartingDateTime divided by 7, truncated.
            // Example: N = 2, Monday and Wednesday chosen, a Monday start, and dateTime three days
            // later. The Monday and Wednesday of week 1 are skipped, and the Monday of week 2,
            // fourteen days after the start, is returned.
            while (((tempDTM <= lastDTM) && ((!Common.Util.DateTimeHelper.IsADayIn(tempDTM, this.WeeklyRecurrenceDaysOfWeek)) || (tempDTM <= dateTime) || ((((int)((tempDTM - this.StartingDateTime).TotalDays / 7)) % this.WeeklyRecurrenceRecurEveryWeeks) != 0)))) {
                tempDTM = Common.Util.DateTimeHelper.GetNextDayOfWeekFollowing(tempDTM, this.WeeklyRecurrenceDaysOfWeek);
            }
            // Leaving the window means no candidate passed every test, so null is returned instead
            // of an event.
            if ((tempDTM > lastDTM)) {
                return null;
            }
            return ((ScheduledEvent)(this.GetNewScheduledEvent(tempDTM, this.EventDuration)));
        }
        
        protected ScheduledEvent GetNextMonthlyScheduledEventAfter(System.DateTime dateTime, bool dateTimeIsAnEventDateTime) {
            ScheduledEvent retVal = null;
            switch (this.MonthlyRecurrencePatternType) {
                case Common.Util.ScheduledMonthlyRecurrencePattern.DayNOfEveryNMonths:
                    // When dateTimeIsAnEventDateTime is true the candidate is dateTime itself,
                    // already on the rule's day, so the placement below is skipped.
                    System.DateTime tempDTM = this.StartingDateTime;
                    int monthCnt = this.MonthlyRecurrenceRecurEveryNMonths;
                    if (dateTimeIsAnEventDateTime) {
                        tempDTM = dateTime;
                    }
                    else {
                        // A start on or after day N moves a month on, so a start on day N itself
                        // is not an occurrence. With N = 15 and a start on day 20, the first
                        // candidate is day 15 of the next month.
                        if ((tempDTM.Day >= this.MonthlyRecurrenceDayNOfMonths)) {
                            tempDTM = Common.Util.DateTimeHelper.GetSameDayAMonthAfter(tempDTM);
                        }
                        // Rebuilding from year down to second sets the day to N, clamped to the
                        // month's length, and drops any fraction of a second carried by the start.
                        tempDTM = new DateTime(tempDTM.Year, tempDTM.Month, Math.Min(this.MonthlyRecurrenceDayNOfMonths, DateTime.DaysInMonth(tempDTM.Year, tempDTM.Month)), tempDTM.Hour, tempDTM.Minute, tempDTM.Second);
                    }
                    // Each pass moves N months in single-month steps until the candidate is after
                    // dateTime. Starting from an event time, at least one pass always runs.
                    while ((tempDTM <= dateTime)) {
                        for (int ctr = 0; (ctr < monthCnt); ctr++) {
                            tempDTM = Common.Util.DateTimeHelper.GetSameDayAMonthAfter(tempDTM);
                        }
                    }
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(tempDTM, this.EventDuration)));
                    break;
                case Common.Util.ScheduledMonthlyRecurrencePattern.TheNthDayOfWeekOfEveryNMonths:
                    // The Nth weekday falls on a different day number in each month, so every move
                    // to a new month is followed by a fresh lookup.
                    System.DateTime weeksTempDTM = this.StartingDateTime;
                    Common.Util.NthWeekOfMonth week = this.MonthlyRecurrenceTheNthDayOfWeekOfMonth;
                    Common.Util.DaysOfWeek dow = this.MonthlyRecurrenceDayOfWeekRecurEveryNMonths;
                    int monthCntWeeks = this.MonthlyRecurrenceTheNthDayOfWeekMonths;
                    if (dateTimeIsAnEventDateTime) {
                        weeksTempDTM = dateTime;
                    }
                    else {
                        System.DateTime startDTM = this.StartingDateTime;
                        // The Nth weekday of the start's month is found first. If it falls before
                        // the start, the search moves one month on and looks again there.
                        weeksTempDTM = Common.Util.DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(startDTM, week, dow);
                        if ((weeksTempDTM < startDTM)) {
                            weeksTempDTM = Common.Util.DateTimeHelper.GetSameDayAMonthAfter(weeksTempDTM);
                            weeksTempDTM = Common.Util.DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(weeksTempDTM, week, dow);
                        }
                    }
                    // Each pass takes monthCntWeeks single-month steps and recomputes the Nth
                    // weekday after every step, so the date follows the weekday rather than
                    // keeping its day number.
                    while ((weeksTempDTM <= dateTime)) {
                        for (int ctr = 0; (ctr < monthCntWeeks); ctr++) {
                            weeksTempDTM = Common.Util.DateTimeHelper.GetSameDayAMonthAfter(weeksTempDTM);
                            weeksTempDTM = Common.Util.DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(weeksTempDTM, week, dow);
                        }
                    }
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(weeksTempDTM, this.EventDuration)));
                    break;
                default:
                    Common.Logging.Logs.Dbg.Log(this, "GetNextMonthlyScheduledEventAfter", ("Unknown pattern type: " + this.MonthlyRecurrencePatternType.ToString()));
                    break;
            }
            return retVal;
        }
        
        protected ScheduledEvent GetNextYearlyScheduledEventAfter(System.DateTime dateTime, bool dateTimeIsAnEventDateTime) {
            ScheduledEvent retVal = null;
            switch (this.YearlyRecurrencePatternType) {
                case Common.Util.ScheduledYearlyRecurrencePattern.EveryNMonthNDayOfMonth:
                    // On an event time the candidate is dateTime itself; otherwise the first
                    // occurrence is placed from the start in the chosen month and day.
                    System.DateTime tempDTM = this.StartingDateTime;
                    if (dateTimeIsAnEventDateTime) {
                        tempDTM = dateTime;
                    }
                    else {
                        System.DateTime startTempDTM = this.StartingDateTime;
                        Common.Util.Months startMonth = this.YearlyRecurrenceRecurEveryMonth;
                        int startDayOfMonth = this.YearlyRecurrenceRecurEveryMonthDayOfMonth;
                        // tempDTM is changed in place through ref. startTempDTM holds its own copy
                        // of the start, since DateTime is a value type, so the comparison below
                        // still sees the original start.
                        Common.Util.DateTimeHelper.SetMonthTo(ref tempDTM, startMonth);
                        Common.Util.DateTimeHelper.SetDayTo(ref tempDTM, startDayOfMonth);
                        // A target earlier than the start moves to the next year, with the day
                        // clamped to that month's length. With a start in month 6 and a target of
                        // day 5 of month 3, the first occurrence is day 5 of month 3 in the
                        // following year.
                        if ((tempDTM < startTempDTM)) {
                            tempDTM = new DateTime((tempDTM.Year + 1), tempDTM.Month, Math.Min(tempDTM.Day, DateTime.DaysInMonth((tempDTM.Year + 1), tempDTM.Month)), tempDTM.Hour, tempDTM.Minute, tempDTM.Second);
                        }
                    }
                    // Each pass adds one year and clamps the day again, so day 29 of February
                    // becomes 28 in a non-leap year and stays 28 afterwards.
                    while ((tempDTM <= dateTime)) {
                        tempDTM = new DateTime((tempDTM.Year + 1), tempDTM.Month, Math.Min(tempDTM.Day, DateTime.DaysInMonth((tempDTM.Year + 1), tempDTM.Month)), tempDTM.Hour, tempDTM.Minute, tempDTM.Second);
                    }
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(tempDTM, this.EventDuration)));
                    break;
                case Common.Util.ScheduledYearlyRecurrencePattern.TheNthDayOfWeekOfNMonth:
                    // The MaxValue placeholder is replaced on both branches below before any
                    // comparison uses it.
                    System.DateTime weeksTempDTM = DateTime.MaxValue;
                    Common.Util.NthWeekOfMonth week = this.YearlyRecurrenceTheNthWeek;
                    Common.Util.DaysOfWeek dow = this.YearlyRecurrenceTheNthWeekDayOfWeek;
                    if (dateTimeIsAnEventDateTime) {
                        weeksTempDTM = dateTime;
                    }
                    else {
                        System.DateTime startTempDTM = this.StartingDateTime;
                        Common.Util.Months startMonth = this.YearlyRecurrenceTheNthWeekMonth;
                        int monthOfYear = Common.Util.DateTimeHelper.GetMonthNumberFrom(startMonth);
                        // A target month earlier than the start's month puts the first search in
                        // the following year; otherwise the start's year is used. In both cases
                        // the start's day is clamped to the target month's length.
                        if ((monthOfYear < startTempDTM.Month)) {
                            weeksTempDTM = new DateTime((startTempDTM.Year + 1), monthOfYear, Math.Min(startTempDTM.Day, DateTime.DaysInMonth((startTempDTM.Year + 1), monthOfYear)), startTempDTM.Hour, startTempDTM.Minute, startTempDTM.Second);
                        }
                        else {
                            weeksTempDTM = new DateTime(startTempDTM.Year, monthOfYear, Math.Min(startTempDTM.Day, DateTime.DaysInMonth(startTempDTM.Year, monthOfYear)), startTempDTM.Hour, startTempDTM.Minute, startTempDTM.Second);
                        }
                        // The day copied from the start only picks the month to search; this
                        // lookup then chooses the Nth weekday within that month.
                        weeksTempDTM = Common.Util.DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(weeksTempDTM, week, dow);
                    }
                    // Each pass moves one year on and looks the Nth weekday up again, since that
                    // weekday's date shifts from year to year.
                    while ((weeksTempDTM <= dateTime)) {
                        weeksTempDTM = new DateTime((weeksTempDTM.Year + 1), weeksTempDTM.Month, weeksTempDTM.Day, weeksTempDTM.Hour, weeksTempDTM.Minute, weeksTempDTM.Second);
                        weeksTempDTM = Common.Util.DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(weeksTempDTM, week, dow);
                    }
                    retVal = ((ScheduledEvent)(this.GetNewScheduledEvent(weeksTempDTM, this.EventDuration)));
                    break;
                default:
                    Common.Logging.Logs.Dbg.Log(this, "GetNextYearlyScheduledEventAfter", ("Unknown pattern type: " + this.YearlyRecurrencePatternType.ToString()));
                    break;
            }
            return retVal;
        }
        
        /// <summary>
        /// Writes initial values through the property setters, so each of the nine assignments also
        /// calls NotifyScheduleChanged. StartingDateTime takes the current local time, and every
        /// step count is set to 1 so the forward loops advance. The pattern-type properties are not
        /// set here and rely on the defaults their getters pass to GetEnumValue.
        /// </summary>
        protected virtual void SetInitialValues() {
            this.StartingDateTime = System.DateTime.Now;
            this.RangeOfRecurrence = Common.Util.ScheduledRangeOfRecurrence.NoEndDate;
            this.RecurrencePattern = Common.Util.ScheduledRecurrencePattern.Daily;
            this.DailyRecurrenceRecurEveryDays = 1;
            this.WeeklyRecurrenceRecurEveryWeeks = 1;
            this.MonthlyRecurrenceDayNOfMonths = 1;
            this.MonthlyRecurrenceRecurEveryNMonths = 1;
            this.MonthlyRecurrenceTheNthDayOfWeekMonths = 1;
            this.YearlyRecurrenceRecurEveryMonthDayOfMonth = 1;
        }
    }
}

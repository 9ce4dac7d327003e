using System;

using Common.Logging;

namespace Common.Util {
	public class DateTimeHelper : HelperClassBase {
		private const string CLASS_NAME = "DateTimeHelper";

		///<summary>
		/// Converts a date string to a DateTime suitable for working with a Database.
		/// Returns DateTime.MinValue if the date string does not properly resolve to a valid DateTime.
		///</summary>
		///<param name="dateString">The date string to attempt to convert.</param>
		///<returns>a valid DateTime that may be used when working with a Database</returns>
		public static DateTime ConvertFromString(string dateString) {
			DateTime retVal = DateTime.MinValue;
			
			try {
				retVal = DateTime.Parse(dateString);
			}
			catch (Exception ex) {
				Logs.Dbg.Log(CLASS_NAME, "ConvertFromString", "An exception occurred when attempting to convert '" + dateString + "':");
				Logs.Dbg.Indent();
				Logs.Dbg.LogExceptionError(CLASS_NAME, "ConvertFromString", ex);
				Logs.Dbg.UnIndent();
			}

			return retVal;
		}

		public static string GetSlashDateString(DateTime dateTime) {
			return dateTime.ToShortDateString();
		}

		public static string GetShortTimeString(DateTime dateTime) {
			return dateTime.ToShortTimeString();
		}

		public static string GetShortAMPMTimeString(DateTime dateTime) {
			return dateTime.ToShortTimeString();
		}

		public static string GetLongDateString(DateTime dateTime) {
			return dateTime.ToLongDateString();
		}

		public static string GetLongTimeString(DateTime dateTime) {
			return dateTime.ToLongTimeString();
		}

		public static string GetNowSlashDateString() {
			return DateTime.Now.ToShortDateString();
		}

		public static int GetAgeFromDateTime(DateTime dateTime) {
			int theAge = 0;
			int birthYear = dateTime.Year;
			
			int currentYear = DateTime.Now.Year;
			
			theAge = currentYear - birthYear;
			
			int birthMonth = dateTime.Month;
			int currentMonth = DateTime.Now.Month;
			if (currentMonth < birthMonth) {
				theAge--;
			}
			else if (currentMonth == birthMonth) {
				int birthDay = dateTime.Day;
				int currentDay = DateTime.Now.Day;

				if (currentDay < birthDay) {
					theAge--;
				}
			}

			if (theAge < 0) {
				theAge = 0;
			}
			
			return theAge;
		}

		///<summary>
		///	Returns true iff the year is a leap year.
		///
		/// Rules for determining leap years:
		///
		///<code>
		/// If Year is divisible by 400, then is is a Leap Year
		///Else If Year is divisible by 100, then it is not a Leap Year
		///	  Else If Year is divisible by 4, the it is a Leap Year
		///	  Else it is not a Leap Year
		///</code>
		///</summary>
		public static bool IsLeapYear(DateTime dateTime) {
			return IsLeapYear(dateTime.Year);
		}

		///<summary>
		///	Returns true iff the year is a leap year.
		///
		/// Rules for determining leap years:
		///
		///<code>
		/// If Year is divisible by 400, then is is a Leap Year
		///Else If Year is divisible by 100, then it is not a Leap Year
		///	  Else If Year is divisible by 4, the it is a Leap Year
		///	  Else it is not a Leap Year
		///</code>
		///</summary>
		public static bool IsLeapYear(double year) {
			bool retVal = false;

			if (year % 400 == 0) {
				retVal = true;
			}
			else if (year % 4 == 0 && year % 100 != 0) {
				retVal = true;
			}

			return retVal;
		}
		
		///<summary>
		/// Returns the number of leap-year days between two days.  This can be used to
		/// adjust calculations from range in days to range in real time.
		/// </summary>
		private static int LeapYearDaysBetween(DateTime dateTime1, DateTime dateTime2) {
			int retVal = 0;

			if (dateTime1 != dateTime2) {
				DateTime tmpDateTime;

				//	Swap the two values if dateTime1 is later than dateTime2.
				
				if (dateTime1 > dateTime2) {
					tmpDateTime = dateTime1;
					dateTime1 = dateTime2;
					dateTime2 = tmpDateTime;
				}

				//	Then find the number of leap year days _between_ the two 
				//	dates.  We do this by counting the number of leap years
				//	more than 1 apart fall between years 1 and 2.  

				int startYear = dateTime1.Year;
				int endYear = dateTime2.Year;

				for (double idx = (startYear + 1); idx < endYear; idx++) {
					if (IsLeapYear(idx)) {
						retVal++;
					}
				}
			}

			//	Determine if the years of dateTime1 is a leap-year and if it is, then determine
			//	if the date is after February the 28th of that year.  If the date is after the 28th
			//	of February then add one day to the number of leap days since February 29th will
			//	be counted when traversing the days from dateTime1 to dateTime2.

			if (IsLeapYear(dateTime1)) {
				DateTime leapLastDay = new DateTime(dateTime1.Year, 2, 28, dateTime1.Hour, dateTime1.Minute, dateTime1.Second, dateTime1.Millisecond);
				if (dateTime1 > leapLastDay) {
					retVal++;
				}
			}

			//	Determine if the year of dateTime2 is a leap-year and if it is, then determine
			//	if the date is _before_ or equal to the 28th of February of that year.  If the 
			//	date is before or equal to the 28th of February then add one day to the number
			//	of leap days since February 29 will be counted when traversing the days from 
			//	dateTime1 to dateTime2.

			if (IsLeapYear(dateTime2)) {
				DateTime leapLastDay = new DateTime(dateTime2.Year, 2, 28, dateTime2.Hour, dateTime2.Minute, dateTime2.Second, dateTime2.Millisecond);
				if (dateTime2 <= leapLastDay) {
					retVal++;
				}
			}

			return retVal;
		}

		public static DateTime GetToday() {
			return DateTime.Today;
		}

		public static DateTime GetLocalTimeNow() {
			return DateTime.UtcNow.ToLocalTime();
		}
		
		public static string GetNowShortTimeString() {
			return GetShortTimeString(GetLocalTimeNow());
		}

		public static string GetNowLongTimeString() {
			return GetLongTimeString(GetLocalTimeNow());
		}

		public static string GetShortDateTimeString(DateTime dateTime) {
			return GetSlashDateString(dateTime) + " " + GetShortTimeString(dateTime);
		}

		public static string GetShortDateAMPMTimeString(DateTime dateTime) {
			return GetSlashDateString(dateTime) + " " + GetShortAMPMTimeString(dateTime);
		}

		public static string GetLongDateTimeString(DateTime dateTime) {
			return GetLongDateString(dateTime) + " " + GetLongTimeString(dateTime);
		}

		public static DateTime GetMonthBefore(DateTime date) {
			int week = date.Month - 1;
			int day = 1;
			int year = date.Year;

			if (week < 1) {
				week = 12;
				year--;
			}

			return new DateTime(year, week, day);
		}

		public static DateTime GetMonthAfter(DateTime date) {
			int week = date.Month + 1;
			int day = 1;
			int year = date.Year;

			if (week > 12) {
				week = 1;
				year++;
			}

			return new DateTime(year, week, day);
		}

		public static DateTime GetLastMonth() {
			return GetMonthBefore(DateTime.Now);
		}

		public static DateTime GetNextMonth() {
			return GetMonthAfter(DateTime.Now);
		}

		public static DateTime GetFirstDayInLastMonth() {
			return GetLastMonth();
		}

		public static DateTime GetLastDayInLastMonth() {
			return GetLastDayInMonth(GetLastMonth());
		}

		public static DateTime GetFirstDayInNextMonth() {
			return GetNextMonth();
		}

		public static DateTime GetLastDayInNextMonth() {
			return GetLastDayInMonth(GetNextMonth());
		}

		public static DateTime GetFirstDayInMonthBefore(DateTime date) {
			return GetFirstDayInMonth(GetMonthBefore(date));
		}

		public static DateTime GetLastDayInMonthBefore(DateTime date) {
			return GetLastDayInMonth(GetMonthBefore(date));
		}

		public static DateTime GetFirstDayInMonthAfter(DateTime date) {
			return GetFirstDayInMonth(GetMonthAfter(date));
		}

		public static DateTime GetLastDayInMonthAfter(DateTime date) {
			return GetLastDayInMonth(GetMonthAfter(date));
		}

		public static DateTime GetFirstDayInMonth(DateTime date) {
			int day = 1;
			int month = date.Month;
			int year = date.Year;

			return new DateTime(year, month, day);
		}

		public static int GetValidDay(int dayRequested, int yearItFallsIn, int monthItFallsIn) {
			int day = dayRequested;
			
			return day;
		}

		public static int GetDaysInMonth(int year, int month) {
			DateTime firstDayInMonth = new DateTime(year, month, 1);

			return GetLastDayInMonth(firstDayInMonth).Day;
		}

		public static int GetDaysInMonth(DateTime month) {
			return GetLastDayInMonth(month).Day;
		}

		public static DateTime GetLastDayInMonth(int year, int month) {
			DateTime firstDayInMonth = new DateTime(year, month, 1);

			return GetLastDayInMonth(firstDayInMonth);
		}

		public static DateTime GetLastDayInMonth(DateTime date) {
			int year = date.Year;
			int day = 1;
			int month = date.Month;

			switch (month) {
			case 1:
				day = 31;
				break;

			case 2:
				if (DateTimeHelper.IsLeapYear(date)) {
					day = 29;
				}
				else {
					day = 28;
				}
				break;

			case 3:
				day = 31;
				break;

			case 4:
				day = 30;
				break;

			case 5:
				day = 31;
				break;

			case 6:
				day = 30;
				break;

			case 7:
				day = 31;
				break;

			case 8:
				day = 31;
				break;

			case 9:
				day = 30;
				break;
				
			case 10:
				day = 31;
				break;

			case 11:
				day = 30;
				break;

			case 12:
				day = 31;
				break;
			}

			return new DateTime(year, month, day);
		}

		public static DateTime GetSameDayAMonthBefore(DateTime date) {
			DateTime theMonthBefore = DateTimeHelper.GetLastDayInMonthBefore(date);
			int procDay, procMonth, procYear;

			procDay = theMonthBefore.Day;
			procMonth = theMonthBefore.Month;
			procYear = theMonthBefore.Year;

			if (date.Day < procDay) {
				procDay = date.Day;
			}

			return new DateTime(procYear, procMonth, procDay);
		}

		public static DateTime GetSameDayAMonthAfter(DateTime date) {
			DateTime theMonthAfter = DateTimeHelper.GetLastDayInMonthAfter(date);
			int day = theMonthAfter.Day;

			if (date.Day < day) {
				day = date.Day;
			}

			return new DateTime(theMonthAfter.Year, theMonthAfter.Month, day, date.Hour, date.Minute, date.Second, date.Millisecond);
		}

		public static DateTime GetSameDayAMonthAgo() {
			return GetSameDayAMonthBefore(DateTime.Now);
		}

		public static DateTime GetSameDayAMonthFromNow() {
			return GetSameDayAMonthAfter(DateTime.Now);
		}

		public static DateTime GetTheDayBefore(DateTime date) {
			return date - new TimeSpan(1, 0, 0, 0);
		}

		public static DateTime GetTheDayAfter(DateTime date) {
			return date + new TimeSpan(1, 0, 0, 0);
		}

		public static DateTime GetOneYearBefore(DateTime date) {
			return date.AddYears(-1);
		}

		public static DateTime GetOneYearAfter(DateTime date) {
			return date.AddYears(1);
		}

		public static DateTime GetYesterday() {
			return GetTheDayBefore(DateTime.Now);
		}

		public static DateTime GetTomorrow() {
			return GetTheDayAfter(DateTime.Now);
		}

		public static DateTime GetDateAYearAgo() {
			return GetOneYearBefore(DateTime.Now);
		}

		public static DateTime GetDateAYearFromNow() {
			return GetOneYearAfter(DateTime.Now);
		}

		public static string GetMonthString(DateTime date) {
			string retVal = null;

			switch (date.Month) {
			case 1:
				retVal = "January";
				break;
				
			case 2:
				retVal = "February";
				break;

			case 3:
				retVal = "March";
				break;

			case 4:
				retVal = "April";
				break;

			case 5:
				retVal = "May";
				break;

			case 6:
				retVal = "June";
				break;

			case 7:
				retVal = "July";
				break;

			case 8:
				retVal = "August";
				break;

			case 9:
				retVal = "September";
				break;

			case 10:
				retVal = "October";
				break;

			case 11:
				retVal = "November";
				break;

			case 12:
				retVal = "December";
				break;
			}

			return retVal;
		}

		public static string Get3CharMonthString(DateTime date) {
			string monthString = GetMonthString(date);

			return monthString.Substring(0, 3);
		}

		public static DateTime GetAWeekFrom(DateTime date) {
			return date + new TimeSpan(7, 0, 0, 0);
		}

		public static DateTime GetAWeekBefore(DateTime date) {
			return date - new TimeSpan(7, 0, 0, 0);
		}

		public static DateTime GetAWeekFromNow(DateTime date) {
			return GetAWeekFrom(DateTime.Now);
		}

		public static DateTime GetAWeekAgo(DateTime date) {
			return GetAWeekBefore(DateTime.Now);
		}

		public static string GetDayString(DateTime date) {
			string retVal = null;

			switch (date.DayOfWeek) {
			case System.DayOfWeek.Monday:
				retVal = "Monday";
				break;
				
			case System.DayOfWeek.Tuesday:
				retVal = "Tuesday";
				break;

			case System.DayOfWeek.Wednesday:
				retVal = "Wednesday";
				break;

			case System.DayOfWeek.Thursday:
				retVal = "Thursday";
				break;

			case System.DayOfWeek.Friday:
				retVal = "Friday";
				break;

			case System.DayOfWeek.Saturday:
				retVal = "Saturday";
				break;

			case System.DayOfWeek.Sunday:
				retVal = "Sunday";
				break;
			}

			return retVal;
		}

		public static string Get3CharDayString(DateTime date) {
			string monthString = GetDayString(date);

			return monthString.Substring(0, 3);
		}

		/// <summary>
		/// 
		///  When working with databases, it is often a concern that all DateTime objects are saved as being UTC instead of thinking
		///     of them as being a local time (such as Pacific Standard or what have you).  Since you can *potentially* run into
		///     conflicts by saving .Now instead of .UtcNow in a Database field, it makes sense to also use the provided DateTimeHelper
		///     static functions when saving the time into the database by using .GetUTCDateTimeFrom() when saving the value into
		///     a UTC database.
		/// </summary>
		public static DateTime GetUTCDateTimeFrom(DateTime localDateTime) {
			return localDateTime.ToUniversalTime();
		}

		/// <summary>
		/// 
		///		When working with databases, it is often a concern that all DateTime objects are saved as being UTC instead of thinking
		///     of them as being a local time (such as Pacific Standard or what have you).  Since you potentially run into conflicts
		///     when saving the local instead of UTC time into the database, we can use this static helper function to convert UTC
		///     times into the local time zone format for display purposes.
		/// </summary>
		public static DateTime GetLocalDateTimeFrom(DateTime utcDateTime) {
			return utcDateTime.ToLocalTime();
		}

		/// <summary>
		///		Returns a DateTime object based on the dtm parameter whose time string is set to 12:00:00:00, e.g. at time zero.
		/// </summary>
		public static DateTime BeginningOfDay(DateTime dtm) {
			return new DateTime(dtm.Year, dtm.Month, dtm.Day, 0, 0, 0, 0);
		}

		/// <summary>
		///		Returns a DateTime object based on the dtm parameter whose time string is set to 23:59:59:999, e.g. at just before midnight.
		/// </summary>
		public static DateTime EndOfDay(DateTime dtm) {
			return new DateTime(dtm.Year, dtm.Month, dtm.Day, 23, 59, 59, 999);
		}

		/// <summary>
		///		Returns a DateTime which is set to the day of today, e.g. Now, at 12:00:00:00 (e.g. right at time zero).
		/// </summary>
		public static DateTime BeginningOfToday() {
			return BeginningOfDay(DateTime.Now);
		}
		
		///<summary>
		///		Returns a DateTime which is set to the day of today, e.g. Now, at 23:59:59:999 (e.g. just before it is midnight).
		///</summary>
		public static DateTime EndOfToday() {
			return EndOfDay(DateTime.Now);
		}

		///<summary>
		/// Returns a split path based on today's date.  This merely factors in the date so that you may easily split files up
		/// with recognizable directories.  The user can also specify whether or not to use the verbose month versus the 
		/// terse month number (where 01 = January, 02 = February ... 11 = November, 12 = December).
		///
		/// If there is a slash that needs to be appended to the end of the path, it will be added automatically.  Unless the
		/// category of DONT_SPLIT is specified, the incoming path is extended with the current date to become: [root-path]YYYY\[month]\DD
		///</summary>
		///<param name="rootPath">The path to extend with the current date to split up Upload files by date (Users may wish to
        ///                                                                      upload large amounts of files and wish to
		///                                                                      easily recognize the day/month/year that
		///                                                                      the files were uploaded.</param>
		///<param name="category">This determines how the file path is extended with the current date string.</param>
		///<param name="verboseMonth">If true, the month is specified by longhand (January, February, March, etc), otherwise,
		///                           the terse version is used (e.g. 01, 02, 03).</param>
		public static string GetPathSplitByDate(string rootPath, SplitPathCategory category, bool verboseMonth) {
			string retVal = rootPath;

			if (!EmptyString(retVal)) {
				if (!StringHelper.EndingMatches(retVal, "" + System.IO.Path.DirectorySeparatorChar)) {
					retVal += System.IO.Path.DirectorySeparatorChar;
				}
			}
			
			DateTime today = DateTime.Now;

			string monthString = StringHelper.PadFrontWith("" + today.Month, "0", 2);
			
			if (verboseMonth) {
				monthString = GetMonthString(today);
			}

			switch (category) {
			case SplitPathCategory.BY_YEAR:
				retVal += "" + today.Year;
				break;
				
			case SplitPathCategory.BY_YEAR_AND_MONTH:
				retVal += "" + today.Year + System.IO.Path.DirectorySeparatorChar + monthString;
				break;

			case SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY:
				retVal += "" + today.Year + System.IO.Path.DirectorySeparatorChar + monthString + System.IO.Path.DirectorySeparatorChar + StringHelper.PadFrontWith("" + today.Day, "0", 2);
				break;

			case SplitPathCategory.DONT_SPLIT:
				/*
				 *	Do nothing - just append a slash, if needed.
				 */
				break;
			}

			return retVal;
		}

		public static string GetRootFileNameFrom(DateTime dtm) {
			string rootFileName = null;

			rootFileName += dtm.Month + "_";
			rootFileName += dtm.Day + "_";
			rootFileName += dtm.Year + "__";
			rootFileName += dtm.Hour + "_";
			rootFileName += dtm.Minute + "_";
			rootFileName += dtm.Second + "_";
			rootFileName += dtm.Millisecond;

			return rootFileName;
		}

		///<summary>
		/// <p>
		///	
		///  Returns the day of month which represents the Nth occurrence of the integer dayOfWeek provided.  If for example
		///  you wish to find the 2nd Sunday of November 2004, then you would call this method this way:
		///</p>
		/// <code>
		/// DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 2, 0);
		/// </code>
		/// <p>
		///  The response is: 14.
		/// </p>
		/// <p>
		///  If you wanted the fourth Wednesday of November, you'd call this method this way:
		/// </p>
		/// <code>
		/// DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 4, 3);
		/// </code>
		/// <p>
		///  The response is: 24
		/// </p>
		/// <p>
		/// The dayOfWeek parameter of 0 is Sunday, 1 is Monday, 2 is Tuesday, 3 id Wednesday, 4 is Thursday, 5 is Friday
		///    and 6 is Saturday.
		/// </p>
		/// 
		/// <p>
		/// The reason why this function is useful is to, for instance, find out which day of November 2007 the second 
		/// Tuesday starts on, you can do this to construct the proper DateTime for when it happened in 2007.
		/// </p>
		/// 
		/// <p>
		/// Using the examples above, here is the constructed DateTime for the second Sunday in November 2004:
		/// </p>
		/// <code>
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 2, 0));
		/// </code>
		/// <p>
		///  constructedDateTime is now 11/14/2004 12:00:00:000 AM
		/// </p>
		/// 
		/// <p>
		///  Here is the constructed DateTime for the fourth Wednesday in November 2004:
		/// </p>
		/// <code>
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 4, 3));
		/// </code>
		/// <p>
		///  constructedDateTime is now 11/24/2004 12:00:00:000 AM
		/// </p>
		///</summary>
		///<param name="dtm">The DateTime which steers where in time the function start looking for the Nth week.</param>
		///<param name="nth">Which week of the month to find (1st and the cut off is 5th)</param>
		///<returns>A number from 1 to 31, where 1 represents the first day of the month, or -1 if there is no such day in the month</returns>
		///<param name="dayOfWeek">An integer representing which day of the week to find, 0 is Sunday, 1 is Monday, etc.</param>
		///<seealso cref="DateTimeHelper.GetFirstDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetLastDayOfWeekInMonthFrom"/>
		public static int GetNthDayOfWeekInMonthFrom(DateTime dtm, int nth, int dayOfWeek) {
			int retVal = -1;
			
			if (nth > 0) {
				int firstWeekNumber = GetFirstDayOfWeekInMonthFrom(dtm, dayOfWeek);

				if (firstWeekNumber >= 1) {
					retVal = firstWeekNumber;
				
					int cnt = nth - 1;
				
					for (int idx = 0; idx < cnt; idx++) {
						retVal += 7;
					}
				}
			}

			//	Finally check if we are over-extended into the next month and should give a -1 instead
			//	of our returned value.

			DateTime checkTime = new DateTime(dtm.Year, dtm.Month, 1);
			checkTime += System.TimeSpan.FromDays(retVal - 1);
			
			if (checkTime.Month != dtm.Month) {
				retVal = -1;
			}
			
			return retVal;
		}

		///<summary>
		/// <p>
		/// This function checks to see if the DateTime provided is within the Daylight Savings Time offset zone, which means that it
		/// should be properly denoted as being offset 1 hour from the normally believed true UTC time.
		/// </p>
		/// </summary>
		public static bool IsInDaylightSavingsTimeOffsetPeriod(DateTime localTime) {
			bool retVal = false;

			bool newRules = localTime.Year >= 2007;
			int dstStartMonth = newRules ? 3 : 4;
			int dstEndMonth = newRules ? 11 : 10;

			//	USA specific:
			int dstStartDayOfMonth = newRules ? GetNthDayOfWeekInMonthFrom(new DateTime(localTime.Year, 3, 1), 2, 0) : GetFirstDayOfWeekInMonthFrom(new DateTime(localTime.Year, 4, 1), 0);

			//	The dst_startTime is 2:00 am on the second Sunday in March (first Sunday in April before 2007).
			DateTime dst_startTime = new DateTime(localTime.Year, dstStartMonth, dstStartDayOfMonth, 2, 0, 0, 0);

			//	USA specific:
			int dstEndDayOfMonth = newRules ? GetFirstDayOfWeekInMonthFrom(new DateTime(localTime.Year, 11, 1), 0) : GetLastDayOfWeekInMonthFrom(new DateTime(localTime.Year, 10, 1), 0);

			//	The dst_endTime is 1:59 am on the first Sunday in November (last Sunday in October before 2007).
			DateTime dst_endTime = new DateTime(localTime.Year, dstEndMonth, dstEndDayOfMonth, 1, 59, 59, 999);

			if (localTime >= dst_startTime && localTime <= dst_endTime) {
				retVal = true;
			}

			return retVal;
		}

		///<summary>
		/// <p>
		/// Returns the day of month which represents the last occurrence of the integer dayOfWeek provided.  If for example
		/// you wish to find the last Sunday of November 2004, then you would call this method this way:
		/// </p>
		/// <code>
		/// DateTimeHelper.GetLastDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 0);
		/// </code>
		/// <p>
		/// The response is: 28.
		/// </p>
		/// <p>
		/// If you wanted the last Wednesday of November, you'd call this method this way:
		/// </p>
		/// <code>
		/// DateTimeHelper.GetLastDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 3);
		/// </code>
		/// <p>
		/// The response is: 24
		/// </p>
		/// <p>
		/// The dayOfWeek parameter of 0 is Sunday, 1 is Monday, 2 is Tuesday, 3 id Wednesday, 4 is Thursday, 5 is Friday
		///    and 6 is Saturday.
		/// </p>
		/// 
		/// <p>
		/// The reason why this function is useful is to, for instance, find out which day of November 2007 the last 
		/// Tuesday starts on, you can do this to construct the proper DateTime for when it happened in 2007.
		/// </p>
		/// 
		/// <p>
		/// Using the examples above, here is the constructed DateTime for the last Sunday in November 2004:
		/// </p>
		/// <code>
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetLastDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 0));
		/// </code>
		/// </summary>
		///<param name="dtm">The DateTime which steers where in time the function start looking for the last week.</param>
		///<returns>A number from 1 to 31, where 1 represents the first day of the month and 31 represents the last</returns>
		///<param name="dayOfWeek">An integer representing which day of the week to find, 0 is Sunday, 1 is Monday, etc.</param>
		///<seealso cref="DateTimeHelper.GetFirstDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetNthDayOfWeekInMonthFrom"/>
		public static int GetLastDayOfWeekInMonthFrom(DateTime dtm, int dayOfWeek) {
			int retVal = -1;

			int originalMonth = dtm.Month;

			//	Step a week at a time from the first occurrence until the next month is reached, then back up a week.

			retVal = GetFirstDayOfWeekInMonthFrom(dtm, dayOfWeek);

			if (retVal > 0) {
				dtm = new DateTime(dtm.Year, originalMonth, retVal);

				while (dtm.Month == originalMonth) {
					dtm = dtm.Add(TimeSpan.FromDays(7));
				}

				dtm = dtm.Subtract(TimeSpan.FromDays(7));
				retVal = dtm.Day;
			}

			return retVal;
		}

		///<summary>
		/// Returns the day of month which represents the first occurrence of the dayOfWeek provided.  If for example
		/// you wish to find the first Sunday of November 2004, then you would call this method this way:
		///
		/// DateTimeHelper.GetFirstDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 0);
		///
		/// The response is: 07, which means the Sunday falling on the seventh day of the month.
		///
		/// if you wanted the first Wednesday of November, you'd call this method this way:
		///
		/// DateTimeHelper.GetFirstDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 3);
		///
		/// The response is: 03, which means the Wednesday falling on the third day of the month.
		///
		/// The dayOfWeek parameter of 0 is Sunday, 1 is Monday, 2 is Tuesday, 3 id Wednesday, 4 is Thursday, 5 is Friday
		///    and 6 is Saturday.
		///
		/// The reason why this function is useful is to, for instance, find out which day of November 2007 the first 
		/// Tuesday starts on, you can do this to construct the proper DateTime for when it happened in 2007.
		///
		/// Using the examples above, here is the constructed DateTime for the first Sunday in November 2004:
		///
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetFirstDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), 0));
		///
		///</summary>
		public static int GetFirstDayOfWeekInMonthFrom(DateTime dtm, int dayOfWeek) {
			int retVal = -1;

			int originalMonth = dtm.Month;
			int originalyear = dtm.Year;

			//	Be sure to subtract biased offsets from SUN (0) to SAT (6).

			int weekday = -1;

			switch (dtm.DayOfWeek) {
			// Sunday
			case System.DayOfWeek.Sunday:
				weekday = 0;
				break;

			// Monday
			case System.DayOfWeek.Monday:
				weekday = 1;
				break;

			// Tuesday
			case System.DayOfWeek.Tuesday:
				weekday = 2;
				break;

			// Wednesday
			case System.DayOfWeek.Wednesday:
				weekday = 3;
				break;

			// Thursday
			case System.DayOfWeek.Thursday:
				weekday = 4;
				break;

			// Friday
			case System.DayOfWeek.Friday:
				weekday = 5;
				break;

			// Saturday
			case System.DayOfWeek.Saturday:
				weekday = 6;
				break;
			}

			int dayDiff = dayOfWeek - weekday;

			if (dayDiff >= 0) {
				dtm = dtm.Add(TimeSpan.FromDays(dayDiff));
			}
			else {
				dtm = dtm.Add(TimeSpan.FromDays(7 + dayDiff));
			}

			while (dtm.Year > originalyear || (dtm.Year == originalyear && dtm.Month >= originalMonth)) {
				dtm = dtm.Subtract(TimeSpan.FromDays(7));
			}

			dtm = dtm.Add(TimeSpan.FromDays(7));
			
			retVal = dtm.Day;

			return retVal;
		}

		///<summary>
		/// Returns true iff the DateTime parameters refer to the same day: e.g.
		/// 
		/// dtm1.Year == dtm2.Year &&
		/// dtm1.Month == dtm2.Month &&
		/// dtm1.Day == dtm2.Day
		///
		/// This function ignores the hours, minutes, seconds, and milliseconds.
		///
		/// If you need to check if two DateTimes are the exactly same, use the 'EQUAL'
		/// operator on the DateTime instance.
		///</summary>
		public static bool SameDates(DateTime dtm1, DateTime dtm2) {
			return (dtm1.Year == dtm2.Year && dtm1.Month == dtm2.Month && dtm1.Day == dtm2.Day);
		}

		///<summary>
		/// Returns true iff the DateTime parameters refer to the same time: e.g.
		/// 
		/// time1.Hour == time2.Hour &&
		/// time1.Minute == time2.Minute &&
		/// time1.Second == time2.Second &&
		/// time1.Millisecond == time2.Millisecond
		///
		/// This function ignores the actual year, day, and month of the two DateTimes.
		///
		/// If you need to check if two DateTimes are the exactly same, use the 'EQUAL'
		/// operator on the DateTime instance.
		///</summary>
		public static bool SameTimes(DateTime time1, DateTime time2) {
			return (time1.Hour == time2.Hour && time1.Minute == time2.Minute && time1.Second == time2.Second && time1.Millisecond == time2.Millisecond);
		}

		///<summary>
		/// Sets the secondDtm object to have a year, month, and day that match firstDtm, but does not affect any of the
		/// time portions of secondDtm.
		///</summary>
		public static void SetFirstDateIntoSecond(DateTime firstDtm, ref DateTime secondDtm) {
			secondDtm = new DateTime(firstDtm.Year, firstDtm.Month, firstDtm.Day, 
									secondDtm.Hour, secondDtm.Minute, secondDtm.Second, secondDtm.Millisecond);
		}

		///<summary>
		///
		/// Sets the secondTime object to have an hour, minute, second, and millisecond that match firstTime, but does not 
		/// affect any of the date portions of secondTime.
		///</summary>
		public static void SetFirstTimeIntoSecond(DateTime firstTime, ref DateTime secondTime) {
			secondTime = new DateTime(secondTime.Year, secondTime.Month, secondTime.Day, 
										firstTime.Hour, firstTime.Minute, firstTime.Second, firstTime.Millisecond);
		}

		///<summary>
		/// Returns true iff the DateTime provided falls on Monday, Tuesday, Wednesday, Thursday or Friday.
		///</summary>
		private static bool IsAWeekday(DateTime dtm) {
			bool retVal = false;

			switch (dtm.DayOfWeek) {
			// Monday
			case System.DayOfWeek.Monday:
				// Tuesday
			case System.DayOfWeek.Tuesday:
				// Wednesday
			case System.DayOfWeek.Wednesday:
				// Thursday
			case System.DayOfWeek.Thursday:
				// Friday
			case System.DayOfWeek.Friday:
				retVal = true;
				break;

				// Sunday
			case System.DayOfWeek.Sunday:
				// Saturday
			case System.DayOfWeek.Saturday:
				retVal = false;
				break;

			default:
				Logs.Dbg.Log(CLASS_NAME, "IsAWeekday", "Unknown DayOfWeek type: " + dtm.DayOfWeek.ToString());
				break;
			}

			return retVal;
		}
		
		///<summary>
		///	Returns a DateTime representing the next weekday (e.g. NOT Sunday or Saturday) following the provided DateTime.
		///
		/// If dtm provided is a Friday, the DateTime returned is next Monday:
		///
		/// DateTime dtm = new DateTime(2004, 11, 26);
		/// GetNextWeekdayFollowing(dtm);
		///
		/// The response is the DateTime: 2004, 11, 29
		///
		///If dtm provided is a Saturday:
		///
		/// DateTime dtm = new DateTime(2004, 11, 27);
		/// GetNextWeekdayFollowing(dtm);
		///
		/// The response is the DateTime: 2004, 11, 29
		///
		/// If dtm provided is a Sunday:
		///
		/// DateTime dtm = new DateTime(2004, 11, 28);
		/// GetNextWeekdayFollowing(dtm);
		///
		/// The response is the DateTime: 2004, 11, 29
		///
		/// If dtm provided is a Monday:
		///
		/// DateTime dtm = new DateTime(2004, 11, 29);
		/// GetNextWeekdayFollowing(dtm);
		///
		/// The response is the DateTime: 2004, 11, 30
		///
		/// If dtm provided is a Tuesday:
		///
		/// DateTime dtm = new DateTime(2004, 11, 30);
		/// GetNextWeekdayFollowing(dtm);
		///
		/// The response is the DateTime: 2004, 12, 01
		///
		/// etc.
		///</summary>
		public static DateTime GetNextWeekdayFollowing(DateTime dtm) {
			DateTime retVal = dtm.Add(TimeSpan.FromDays(1));

			while (!IsAWeekday(retVal)) {
				retVal = retVal.Add(TimeSpan.FromDays(1));
			}

			return retVal;
		}

		///<summary>
		/// Returns the DateTime following the parameter dtm given that forDays are the DaysOfWeek that
		/// you wish to find.  If forDays is null or empty, DateTime.MaxValue is returned.
		///</summary>
		public static DateTime GetNextDayOfWeekFollowing(DateTime dtm, DaysOfWeek[] forDays) {
			DateTime retVal = DateTime.MaxValue;

			if (forDays != null && forDays.Length > 0) {
				retVal = dtm.Add(TimeSpan.FromDays(1));

				while (!IsADayIn(retVal, forDays)) {
					retVal = retVal.Add(TimeSpan.FromDays(1));
				}
			}

			return retVal;
		}

		///<summary>
		/// <p>
		///	Returns true iff the DateTime provided falls on one of the DaysOfWeek passed in.
		/// </p>
		/// 
		///</summary>
		public static bool IsADayIn(DateTime dtm, DaysOfWeek[] days) {
			bool retVal = false;

			if (days != null && days.Length > 0) {
				bool dayFound = false;

				foreach (DaysOfWeek day in days) {
					switch (day) {
					// Monday
					case DaysOfWeek.Monday:
						if (dtm.DayOfWeek == System.DayOfWeek.Monday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Tuesday
					case DaysOfWeek.Tuesday:
						if (dtm.DayOfWeek == System.DayOfWeek.Tuesday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Wednesday
					case DaysOfWeek.Wednesday:
						if (dtm.DayOfWeek == System.DayOfWeek.Wednesday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Thursday
					case DaysOfWeek.Thursday:
						if (dtm.DayOfWeek == System.DayOfWeek.Thursday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Friday
					case DaysOfWeek.Friday:
						if (dtm.DayOfWeek == System.DayOfWeek.Friday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Saturday
					case DaysOfWeek.Saturday:
						if (dtm.DayOfWeek == System.DayOfWeek.Saturday) {
							retVal = true;
							dayFound = true;
						}
						break;

					// Sunday
					case DaysOfWeek.Sunday:
						if (dtm.DayOfWeek == System.DayOfWeek.Sunday) {
							retVal = true;
							dayFound = true;
						}
						break;

					default:
						Logs.Dbg.Log(CLASS_NAME, "IsADayIn", "Unknown DaysOfWeek value: " + day.ToString());
						break;
					}

					if (dayFound) {
						break;
					}
				}
			}
			else {
				Logs.Dbg.Log(CLASS_NAME, "IsADayIn", "No days provided");
			}
			
			return retVal;
		}

		///<summary>
		/// Returns the day number of the DaysOfWeek enumerated value.
		///</summary>
		public static int GetDayNumberFrom(DaysOfWeek day) {
			int retVal = -1;

			switch (day) {
				// Sunday
			case DaysOfWeek.Sunday:
				retVal = 0;
				break;

				// Monday
			case DaysOfWeek.Monday:
				retVal = 1;
				break;

				// Tuesday
			case DaysOfWeek.Tuesday:
				retVal = 2;
				break;

				// Wednesday
			case DaysOfWeek.Wednesday:
				retVal = 3;
				break;

				// Thursday
			case DaysOfWeek.Thursday:
				retVal = 4;
				break;

				// Friday
			case DaysOfWeek.Friday:
				retVal = 5;
				break;

				// Saturday
			case DaysOfWeek.Saturday:
				retVal = 6;
				break;

			default:
				Logs.Dbg.Log(CLASS_NAME, "GetDayNumberFrom", "Unknown day value: " + day.ToString());
				break;
			}

			return retVal;
		}

		///<summary>
		/// <p>
		///  Returns the day of month which represents the Nth occurrence of the DaysOfWeek enumerated value provided.  If for example
		///  you wish to find the 2nd Sunday of November 2004, then you would call this method this way:
		///</p>
		/// <code>
		/// DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Second, DaysOfWeek.Sunday);
		/// </code>
		/// <p>
		///  The response is: 14.
		/// </p>
		/// <p>
		///  If you wanted the fourth Wednesday of November, you'd call this method this way:
		/// </p>
		/// <code>
		/// DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Fourth, DaysOfWeek.Wednesday);
		/// </code>
		/// <p>
		///  The response is: 24
		/// </p>
		/// 
		/// <p>
		/// The reason why this function is useful is to, for instance, find out which day of November 2007 the second 
		/// Tuesday starts on, you can do this to construct the proper DateTime for when it happened in 2007.
		/// </p>
		/// 
		/// <p>
		/// Using the examples above, here is the constructed DateTime for the second Sunday in November 2004:
		/// </p>
		/// <code>
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Second, DaysOfWeek.Sunday));
		/// </code>
		/// <p>
		///  constructedDateTime is now 11/14/2004 12:00:00:000 AM
		/// </p>
		/// 
		/// <p>
		///  Here is the constructed DateTime for the fourth Wednesday in November 2004:
		/// </p>
		/// <code>
		/// DateTime constructedDateTime = new DateTime(2004, 11, DateTimeHelper.GetNthDayOfWeekInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Fourth, DaysOfWeek.Wednesday));
		/// </code>
		/// <p>
		///  constructedDateTime is now 11/24/2004 12:00:00:000 AM
		/// </p>
		///</summary>
		///<param name="dtm">The DateTime which steers where in time the function start looking for the Nth week.</param>
		///<param name="nth">Which week of the month to find (1st and the cut off is 5th)</param>
		///<returns>A number from 1 to 31, where 1 represents the first day of the month, or -1 if there is no such day in the month</returns>
		///<param name="dayOfWeek">Which day of the week to find.</param>
		///<seealso cref="DateTimeHelper.GetFirstDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetLastDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetNthDayOfWeekInMonthFrom"/>
		public static int GetNthDayOfWeekInMonthFrom(DateTime dtm, NthWeekOfMonth nth, DaysOfWeek dayOfWeek) {
			int dayOfWeekInt = GetDayNumberFrom(dayOfWeek);
			int nthInt = GetWeekNumberFrom(nth);

			return GetNthDayOfWeekInMonthFrom(dtm, nthInt, dayOfWeekInt);
		}

		///<summary>
		/// Returns the int value for which week ordinal is being represented (e.g. First Week of month is weekly number 1,
		/// Second Week is 2, etc.)
		///</summary>
		public static int GetWeekNumberFrom(NthWeekOfMonth week) {
			int retVal = -1;

			switch (week) {
			case NthWeekOfMonth.First:
				retVal = 1;
				break;

			case NthWeekOfMonth.Second:
				retVal = 2;
				break;

			case NthWeekOfMonth.Third:
				retVal = 3;
				break;

			case NthWeekOfMonth.Fourth:
				retVal = 4;
				break;

			case NthWeekOfMonth.Fifth:
				retVal = 5;
				break;

			default:
				Logs.Dbg.Log(CLASS_NAME, "GetWeekNumberFrom", "Unknown week value: " + week.ToString());
				break;
			}

			return retVal;
		}

		///<summary>
		/// <p>
		///	
		///  Returns the DateTime which represents the Day of Year which represents the Nth occurrence of the 
		///  DaysOfWeek enumerated value provided and fits into the date range of the DateTime dtm.  If for example
		///  you wish to find the 2nd Sunday of November 2004, then you would call this method this way:
		///</p>
		/// <code>
		/// DateTime dtm = DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Second, DaysOfWeek.Sunday);
		/// </code>
		/// <p>
		///  The response is: 11/14/2004 12:00:00:000 AM
		/// </p>
		/// <p>
		///  If you wanted the fourth Wednesday of November 2004, you'd call this method this way:
		/// </p>
		/// <code>
		/// DateTime dtm2 = DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom(new DateTime(2004, 11, 1), NthWeekOfMonth.Fourth, DaysOfWeek.Wednesday);
		/// </code>
		/// <p>
		///  The response is: 11/24/2004 12:00:00:000 AM
		/// </p>
		///</summary>
		///<param name="dtm">The DateTime which steers where in time the function start looking for the Nth week.</param>
		///<param name="nth">Which week of the month to find (1st and the cut off is 5th)</param>
		///<returns>The DateTime of that day (the last such day when the month has no fifth), keeping the hour, minute and second of dtm</returns>
		///<param name="dayOfWeek">Which day of the week to find.</param>
		///<seealso cref="DateTimeHelper.GetFirstDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetLastDayOfWeekInMonthFrom"/>
		///<seealso cref="DateTimeHelper.GetNthDayOfWeekInMonthFrom"/>
		public static DateTime GetNthDayOfWeekDateTimeInMonthFrom(DateTime dtm, NthWeekOfMonth nth, DaysOfWeek dayOfWeek) {
			int dayOfWeekInt = GetDayNumberFrom(dayOfWeek);
			int nthInt = GetWeekNumberFrom(nth);

			int nthDayInMonth = GetNthDayOfWeekInMonthFrom(dtm, nthInt, dayOfWeekInt);
			if (nthDayInMonth < 1) {
				nthDayInMonth = GetLastDayOfWeekInMonthFrom(dtm, dayOfWeekInt);
			}

			return new DateTime(dtm.Year, dtm.Month, nthDayInMonth, dtm.Hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		///	<p>
		/// Modifies the 'dtm' parameter with the year of 'year' provided but keeps the same month, day, hour, minute, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'year' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetMonthTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetYearTo(ref DateTime dtm, int year) {
			dtm = new DateTime(year, dtm.Month, dtm.Day, dtm.Hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the month of 'month' provided but keeps the same year, day, hour, minute, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'month' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetMonthTo(ref DateTime dtm, int month) {
			dtm = new DateTime(dtm.Year, month, dtm.Day, dtm.Hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the month of 'month' provided but keeps the same year, day, hour, minute, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'month' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetMonthTo(ref DateTime dtm, Months month) {
			dtm = new DateTime(dtm.Year, GetMonthNumberFrom(month), dtm.Day, dtm.Hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Returns the int value associated with the Months enumerated value provided.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.GetNthDayOfWeekDateTimeInMonthFrom"/>
		///<see cref="DateTimeHelper.GetNthDayOfWeekInMonthFrom"/>
		///<see cref="DateTimeHelper.GetFirstDayOfWeekInMonthFrom"/>
		///<see cref="DateTimeHelper.GetLastDayOfWeekInMonthFrom"/>
		public static int GetMonthNumberFrom(Months month) {
			int retVal = -1;

			switch (month) {
			case Months.January:
				retVal = 1; 
				break;

			case Months.February:
				retVal = 2;
				break;

			case Months.March:
				retVal = 3;
				break;

			case Months.April:
				retVal = 4;
				break;

			case Months.May:
				retVal = 5;
				break;

			case Months.June:
				retVal = 6;
				break;

			case Months.July:
				retVal = 7;
				break;

			case Months.August:
				retVal = 8;
				break;

			case Months.September:
				retVal = 9;
				break;

			case Months.October:
				retVal = 10;
				break;

			case Months.November:
				retVal = 11;
				break;

			case Months.December:
				retVal = 12;
				break;

			default:
				Logs.Dbg.Log(CLASS_NAME, "GetMonthNumberFrom", "Unknown month value: " + month.ToString());
				break;
			}

			return retVal;
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the day of month of 'day' provided but keeps the same month, year, hour, minute, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'day' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMonthTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetDayTo(ref DateTime dtm, int day) {
			dtm = new DateTime(dtm.Year, dtm.Month, day, dtm.Hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the hour of 'hour' provided but keeps the same year, month, day, minute, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'hour' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMonthTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetHourTo(ref DateTime dtm, int hour) {
			dtm = new DateTime(dtm.Year, dtm.Month, dtm.Day, hour, dtm.Minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the minute of 'minute' provided but keeps the same year, month, day, hour, and second.
		/// </p>
		/// <p>
		/// 'dtm' and 'minute' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMonthTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetSecondTo(dtm,int)"/>
		public static void SetMinuteTo(ref DateTime dtm, int minute) {
			dtm = new DateTime(dtm.Year, dtm.Month, dtm.Day, dtm.Hour, minute, dtm.Second);
		}

		///<summary>
		/// <p>
		/// Modifies the 'dtm' parameter with the second of 'second' provided but keeps the same year, month, day, hour, and minute.
		/// </p>
		/// <p>
		/// 'dtm' and 'second' are both required parameters.
		/// </p>
		///</summary>
		///<see cref="DateTimeHelper.SetYearTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMonthTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetDayTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetHourTo(dtm,int)"/>
		///<see cref="DateTimeHelper.SetMinuteTo(dtm,int)"/>
		public static void SetSecondTo(ref DateTime dtm, int second) {
			dtm = new DateTime(dtm.Year, dtm.Month, dtm.Day, dtm.Hour, dtm.Minute, second);
		}
	}
}

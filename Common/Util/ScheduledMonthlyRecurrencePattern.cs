namespace Common.Util
{
	/// <summary>
	/// Provides a set of logical monthly recurrence patterns for a monthly scheduling engine
	/// </summary>
	public enum ScheduledMonthlyRecurrencePattern
	{
		/// <summary>
		/// Implementation of the logic necessary to allow a default start day of a particular
		/// day of the month, with recurrence of every N months to follow after that day each
		/// month, from 1 to 12 for N
		/// </summary>
		DayNOfEveryNMonths,
		/// <summary>
		/// Implementation of the logic necessary to allow a default start day of the first
		/// 'nth day of week' with recurrence following to every N months after.  For example
		/// The third Wednesday of every three months would produce a schedule of select dates
		/// as: July 15th, October 14th and January 20th the following year
		/// </summary>
		TheNthDayOfWeekOfEveryNMonths
	}
}

namespace Common.Util
{
	/// <summary>
	/// Provides a set of logical yearly recurrence patterns for a yearly scheduling engine
	/// </summary>
	public enum ScheduledYearlyRecurrencePattern
	{
		/// <summary>
		/// Implements the ability for a schedule to start on every day N of month M for N
		/// from 1 to 31, and M being every month
		/// </summary>
		EveryNMonthNDayOfMonth,
		/// <summary>
		/// Implements the ability for a schedule to start on the Nth day of the Mth week of 
		/// month O for N from Monday to Sunday, M from First to Fourth, and O being every month
		/// </summary>
		TheNthDayOfWeekOfNMonth
	}
}

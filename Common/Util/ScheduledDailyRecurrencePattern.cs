namespace Common.Util
{
	/// <summary>
	/// Provides a set of logical daily recurrence patterns for a daily scheduling engine
	/// </summary>
	public enum ScheduledDailyRecurrencePattern
	{
		/// <summary>
		/// Implements the ability for a scheduled event to start on a day, and be every N-days
		/// after that for 1 to 365 range of N. 
		/// For example, every 2 days, the days would be March 5th, March 7th, March 9th, etc 
		/// </summary>
		EveryNDays,
		/// <summary>
		/// Implements the ability for a schedule event to occur every weekday, skipping every
		/// Saturday, Sunday
		/// </summary>
		EveryWeekday
	}
}

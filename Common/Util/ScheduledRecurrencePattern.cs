namespace Common.Util
{
	/// <summary>
	/// Defines a set of logical recurrence patterns for a scheduling engine
	/// </summary>
	public enum ScheduledRecurrencePattern
	{
		/// <summary>
		/// Indicates that the scheduler should treat this as a daily schedule
		/// </summary>
		Daily,

		/// <summary>
		/// Indicates that the scheduler should treat this as a weekly schedule
		/// </summary>
		Weekly,

		/// <summary>
		/// Indicates that the scheduler should treat this as a monthly schedule
		/// </summary>
		Monthly,

		/// <summary>
		/// Indicates that the scheduler should treat this as a yearly schedule
		/// </summary>
		Yearly
	}
}

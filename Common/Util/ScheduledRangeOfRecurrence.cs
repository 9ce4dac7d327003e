namespace Common.Util
{
	/// <summary>
	/// Provides a set of logical range of recurrence
	/// </summary>
	public enum ScheduledRangeOfRecurrence
	{
		/// <summary>
		/// Implementation of the logic that allows a schedule to continue forever
		/// </summary>
		NoEndDate,

		/// <summary>
		/// Implementation of the logic that allows a schedule to recur for N times
		/// </summary>
		EndAfterNOccurrences,

		/// <summary>
		/// implementation of the logic necessary to allow a schedule to recur until
		/// a known End date specified.
		/// </summary>
		EndBy
	}
}

namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration of weeks
	/// </summary>
	public enum NthWeekOfMonth
	{
		/// <summary>the first week of the month</summary>
		First,
		/// <summary>the second week of the month</summary>
		Second,
		/// <summary>the third week of the month</summary>
		Third,
		/// <summary>the fourth week of the month</summary>
		Fourth,
		/// <summary>the fifth/last week of the month</summary>
		Fifth
	}
}

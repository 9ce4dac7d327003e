namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration to serve as the days of the week
	/// </summary>
	public enum DaysOfWeek
	{
		/// <summary>Monday</summary>
		Monday,
		/// <summary>Tuesday</summary>
		Tuesday,
		/// <summary>Wednesday</summary>
		Wednesday,
		/// <summary>Thursday</summary>
		Thursday,
		/// <summary>Friday</summary>
		Friday,
		/// <summary>Saturday</summary>
		Saturday,
		/// <summary>Sunday</summary>
		Sunday
	}
}

namespace Common.Util
{
	/// <summary>Provides an enumeration of the weekdays</summary>
	public enum Weekdays
	{
		/// <summary>Monday</summary>
		Monday,
		/// <summary>Tuesday</summary>
		Tuesday,
		/// <summary>Wednesday </summary>
		Wednesday,
		/// <summary>Thursday</summary>
		Thursday,
		/// <summary>Friday</summary>
		Friday
	}
}

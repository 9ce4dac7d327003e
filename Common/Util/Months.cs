namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration of the months.
	/// </summary>
	public enum Months
	{
		/// <summary>the first month of the year</summary>
		January  = 1,
		/// <summary>the second month of the year</summary>
		February = 2,
		/// <summary>the third month of the year</summary>
		March    = 3,
		/// <summary>the fourth month of the year</summary>
		April    = 4, 
		/// <summary>the fifth month of the year</summary>
		May      = 5, 
		/// <summary>the sixth month of the year</summary>
		June     = 6, 
		/// <summary>the seventh month of the year</summary>
		July     = 7, 
		/// <summary>the eighth month of the year</summary>
		August   = 8, 
		/// <summary>the ninth month of the year</summary>
		September= 9, 
		/// <summary>the tenth month of the year</summary>
		October  = 10, 
		/// <summary>the eleventh month of the year</summary>
		November = 11, 
		/// <summary>the twelth/last month of the year</summary>
		December = 12
	}
}

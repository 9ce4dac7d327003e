namespace Common.Util
{
	/// <summary>Provides an enumeration of the ways you can split up a path</summary>	
	public enum SplitPathCategory
	{
		/// <summary>don't split path, just return it</summary>
		DONT_SPLIT,

		/// <summary>split the file path(k) into layers based upon year only</summary>
		BY_YEAR,
        
		/// <summary>split the file path(k) into layers based upon year and then month only</summary>
		BY_YEAR_AND_MONTH,
        
		/// <summary>split the file path(k) into layers based upon year then month then day only</summary>
		BY_YEAR_AND_MONTH_AND_DAY
	}
}

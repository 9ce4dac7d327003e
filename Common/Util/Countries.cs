namespace Common.Util
{
	/// <summary>Provides an enumeration of countries</summary>
	public enum Countries
	{
		/// <summary>
		/// Choose is value 0, so an unassigned Countries value reads as Choose.
		/// </summary>
		Choose,
		USA,
		Canada,
		China,
		England,
		Germany,
		Mexico,
		Russia,
		Sweden,
		Switzerland,
		Yugoslavia
	};
}

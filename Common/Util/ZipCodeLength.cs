namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration used with for zip code lengths
	/// </summary>
	public enum ZipCodeLength
	{
		/// <summary>the first number can be any length</summary>
		ANY_LENGTH,
		/// <summary>the first number must be five digits long</summary>
		FIVE_DIGITS,
		/// <summary>the first number must be nine digits long</summary>
		NINE_DIGITS,
		/// <summary>the first number must be five or nine digits long</summary>
		FIVE_OR_NINE_DIGITS
	};
}

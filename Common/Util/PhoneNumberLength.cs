using Common.BaseClasses;

namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration of the types of phone numbers as defined by their digit lengths.
	/// </summary>
	public enum PhoneNumberLength
	{
		/// <summary>The first number can be any length</summary>
		ANY_LENGTH,
		/// <summary>The first number must be seven digits long</summary>
		SEVEN_DIGITS,
		/// <summary>The first number must be ten digits long</summary>
		TEN_DIGITS,
		/// <summary>The first number must be eleven digits long</summary>
		ELEVEN_DIGITS,
		/// <summary>The first number must be seven, ten, or eleven digits long</summary>
		SEVEN_TEN_OR_ELEVEN_DIGITS
	}
}

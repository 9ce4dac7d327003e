namespace Common.Util
{
	/// <summary>Provides an enumeration used with for phone number types</summary>
	public enum PhoneNumberType
	{
		/// <summary>the phone number is a home phone number</summary>
		Home,
		/// <summary>the phone number is a work phone number</summary>
		Work,
		/// <summary>the phone number is a mobile phone number</summary>
		Mobile
	};
}

namespace Common.Util
{
	/// <summary>
	/// Provides a definition set of the simplest types known within the System.
	/// </summary>
	public enum SimplestType
	{
		/// <summary> NULL - type unknown </summary>
		NULL,

		/// <summary> The boolean concept within java is a character and then logically changed somewhere else according to its underlying logic </summary>
		BOOLEAN,
		/// <summary> A single character </summary>
		CHARACTER,
		/// <summary> Any number less than 1, could just be a byte to anything within the range of an int.</summary>
		INTEGER,
		/// <summary> Any number greater than or equal to 1, could just be a byte to anything within the range of a double</summary>
		DECIMAL,
		/// <summary> Anything else </summary>
		STRING
	}
}

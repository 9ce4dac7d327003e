namespace Common.Util
{
	/// <summary>
	/// This provides an enumeration of the basic windows operating system beep types
	/// </summary>
	public enum MessageBeepType
	{
		/// <summary>default type - a single speaker beep</summary>
		Default = -1,
		/// <summary>window OK beep type</summary>
		Ok 				= 0x00000000,
		/// <summary>window error beep type</summary>
		Error			= 0x00000010,
		/// <summary>window question beep type</summary>
		Question		= 0x00000020,
		/// <summary>window warning beep type</summary>
		Warning			= 0x00000030,
		/// <summary>window information beep type</summary>
		Information		= 0x00000040
	}
}

using Common.BaseClasses;

namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration of the types of main and alternate items that the Main/Alt class can hold
	/// </summary>
	public enum MainOrAlternate
	{
		/// <summary>initial value</summary>
		Unknown,
		/// <summary>main value</summary>
		Main,
		/// <summary>alternate value</summary>
		Alternate
	}
}

namespace Common.Util
{
	/// <summary>
	/// Just a dummy enum that can be used when an enum is required, but one isn't available
	/// </summary>
	public enum DummyEnum
	{
		/// <summary>
		/// A single entry in this enum
		/// </summary>
		UnknownEnum
	}
}

namespace Common.Util
{
	/// <summary> Provides a control enabling/access level</summary>
	public enum VisualMode
	{
		/// <summary> Unknown mode </summary>
		UNKNOWN,
		/// <summary> Invisible mode </summary>
		INVISIBLE,
		/// <summary> View mode </summary>
		VIEW,
		/// <summary> Edit mode </summary>
		EDIT
	}
}

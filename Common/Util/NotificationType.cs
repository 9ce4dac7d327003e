namespace Common.Util
{
	/// <summary>provides an enumeration of notification types</summary>
	public enum NotificationType
	{
		/// <summary>
		/// Unknown type of notification
		/// </summary>
		UNKNOWN,

		/// <summary>
		/// The state within a notifier has changed - re-evaluate this notification - the state changes
		/// are impl dependent.
		/// </summary>
		STATE_CHANGED
	}
}

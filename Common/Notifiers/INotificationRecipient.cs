using Common.Collections;
using Common.Util;

namespace Common.Notifiers
{
	/// <summary>Defines the interface of an object that desires to know about notification events from an INotifier instance</summary>
	public interface INotificationRecipient
	{
		/// <summary>
		/// Called by the associated INotifier when a message is available 
		/// </summary>
		/// <param name="fromObject">the object that prepares notifications</param>
		/// <param name="notificationType">the type of notification</param>
		void OnNotificationReceived(INotifier fromObject, NotificationType notificationType);
	}
}

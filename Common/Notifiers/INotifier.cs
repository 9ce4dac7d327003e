using Common.Collections;
using Common.Util;

namespace Common.Notifiers
{
	/// <summary>Provides an interface for notification broadcasts</summary>
	public interface INotifier
	{
		/// <summary>Allows a specific INotificationRecipient object to register to receive notifications based upon notification type</summary>
		/// <param name="recipient">the recipient that wishes to be notified</param>
		/// <param name="notificationTypes">an array of NotificationType types that the recipient desires to receive</param>
		void RegisterForNotifications(INotificationRecipient recipient, NotificationType[] notificationTypes);

		/// <summary>Allows a specific INotificationRecipient object to request one or more notification types be removed from its receipt</summary>
		/// <param name="recipient">the recipient to modify the listening instructions</param>
		/// <param name="notificationTypes">the notification types to no longer be recieved by the provided recipient</param>
		void RemoveFromNotifications(INotificationRecipient recipient, NotificationType[] notificationTypes);


		/// <summary>Indicates whether a recipient can be notified with the given notification type or not</summary>
		/// <param name="recipient">the recipient</param>
		/// <param name="notificationType">the notification type</param>
		/// <returns>true if this notification is being sent to the recipient given, false otherwise</returns>
		bool CanProvideNotifications(INotificationRecipient recipient, NotificationType notificationType);
	}
}

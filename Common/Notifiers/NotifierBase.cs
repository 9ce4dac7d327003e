using Common.Logging.Logs;
using Common.BaseClasses;
using Common.Util;

namespace Common.Notifiers
{
	/// <summary>
	/// The NotifierBase is the base implementation of the Notifier pattern. It is used as a base class
	/// for any class that should support providing notifications.
	/// </summary>
	public abstract class NotifierBase : BaseClass, INotifier
	{
		protected NotifierBase()
		{
		}

		#region INotifier Members

		/// <summary>
		/// Registration is delegated to NotificationHelper, keyed by this notifier. No field in
		/// this class holds recipients.
		/// </summary>
		public virtual void RegisterForNotifications( INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			NotificationHelper.RegisterForNotifications( (INotifier)this, recipient, notificationTypes );
		}

		public virtual void RemoveFromNotifications( INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			NotificationHelper.RemoveFromNotifications( (INotifier)this, recipient, notificationTypes );
		}

		public virtual void RegisterForNotifications( INotificationRecipient recipient, NotificationType notificationType )
		{
			NotificationHelper.RegisterForNotifications( (INotifier)this, recipient, notificationType );
		}

		public virtual void RemoveFromNotifications( INotificationRecipient recipient, NotificationType notificationType )
		{
			NotificationHelper.RemoveFromNotifications( (INotifier)this, recipient, notificationType );
		}

		/// <summary>
		/// Returns true for every recipient and type. Subclasses restrict service by overriding
		/// this.
		/// </summary>
		public virtual bool CanProvideNotifications( INotificationRecipient recipient, NotificationType notificationType )
		{
			// extended classes should override this method to restrict service
			return true;
		}

		/// <summary>
		/// The default only logs "not implemented". Any subclass registered as a recipient must
		/// override this to act on notifications.
		/// </summary>
		public virtual void OnNotificationReceived( INotifier fromObject, NotificationType notificationType )
		{
			// override this method in extended classes to act on notifications
            Dbg.LogNotImplemented( this, "OnNotificationReceived" );
		}

		/// <summary>
		/// Always sends STATE_CHANGED, whatever changed.
		/// </summary>
		protected virtual void NotifyRecipientsOfChange()
		{
			// called by extended classes to notify all recipients that something about this class has changed
			NotificationHelper.OnNotificationReceived( this, NotificationType.STATE_CHANGED );
		}

		#endregion

		#region Notification Registration On Behalf Of Other Notifiers

		/// <summary>
		/// Registers on behalf of fromObject, not this. This object's CanProvideNotifications does
		/// not take part in the call.
		/// </summary>
		public virtual void RegisterForNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			NotificationHelper.RegisterForNotifications( fromObject, recipient, notificationTypes );
		}

		public virtual void RemoveFromNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			NotificationHelper.RemoveFromNotifications( fromObject, recipient, notificationTypes );
		}

		#endregion
	}
}

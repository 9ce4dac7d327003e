/*
 * Keeps, for one notifying object, a table from each NotificationType to an
 * INotificationRecipientHashtable that holds the recipients for that type. Registering creates the
 * inner table the first time a type is used and hands it the notifier given to the constructor.
 * Removing, querying and delivering act only when a table for that type already exists, so for an
 * unregistered type they do nothing and CanProvideNotifications returns false. A null recipient is
 * reported to Dbg and otherwise skipped.
 */
using Common.Logging.LogFormatters;
using Common.Logging;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Notifiers
{
	public class NotificationTypeRecipientHashTable : Common.BaseClasses.HashtableBase
	{
		private INotifier m_fromObject = null;

		public NotificationTypeRecipientHashTable(INotifier fromObject)
		{
			// Set through the property so that a null notifier is reported to Dbg; it is still
			// stored, and every inner table created later receives it.
			FromObject = fromObject;
		}

		protected INotifier FromObject
		{
			get { return m_fromObject; }
			set 
			{ 
				Common.Logging.Logs.Dbg.Log(value, this, "FromObject", "No object provided");

				m_fromObject = value; 
			}
		}

		public virtual void RegisterForNotifications(INotificationRecipient recipient, NotificationType notificationType)
		{
			Common.Logging.Logs.Dbg.Log(recipient, this, "RegisterForNotifications", "No recipient provided");

			if (recipient != null)
			{
				// A null result means no recipient has registered for this type yet, and a new
				// inner table is made and stored under the type.
				INotificationRecipientHashtable notification_recipient_table = (INotificationRecipientHashtable)this[notificationType];

				if (notification_recipient_table == null)
				{
					notification_recipient_table = new INotificationRecipientHashtable(this.FromObject, notificationType);

					// Calls base.Add directly, so the type check in this class's Add is not
					// applied here; the value is always the table created just above.
					base.Add(notificationType, notification_recipient_table);
				}

				notification_recipient_table.RegisterForNotifications(recipient);
			}
		}

		public virtual void RemoveFromNotifications(INotificationRecipient recipient, NotificationType notificationType)
		{
			Common.Logging.Logs.Dbg.Log(recipient, this, "RemoveFromNotifications", "No recipient provided");

			if (recipient != null)
			{
				INotificationRecipientHashtable notification_recipient_table = (INotificationRecipientHashtable)this[notificationType];

				if (notification_recipient_table != null)
				{
					notification_recipient_table.RemoveFromNotifications(recipient);
				}
			}
		}

		public virtual bool CanProvideNotifications(INotificationRecipient recipient, NotificationType notificationType)
		{
			bool can_provide_notifications = false;

			Common.Logging.Logs.Dbg.Log(recipient, this, "CanProvideNotifications", "No recipient provided");

			if (recipient != null)
			{
				INotificationRecipientHashtable notification_recipient_table = (INotificationRecipientHashtable)this[notificationType];

				if (notification_recipient_table != null)
				{
					can_provide_notifications = notification_recipient_table.CanProvideNotifications(recipient);
				}
			}

			return can_provide_notifications;
		}

		/// <summary>
		/// Takes no recipient and passes the notification on to the inner table for this type; for
		/// a type that was never registered nothing happens.
		/// </summary>
		public virtual void OnNotificationReceived(NotificationType notificationType)
		{
			INotificationRecipientHashtable notification_recipient_table = (INotificationRecipientHashtable)this[notificationType];

			if (notification_recipient_table != null)
			{
				notification_recipient_table.OnNotificationReceived();
			}
		}

		/// <summary>
		/// Stores the pair only when Dbg.VerifiedClassTypeAndNonNull returns true for obj against
		/// INotificationRecipientHashtable, which the casts in the lookups above rely on.
		/// </summary>
		protected virtual void Add(object key, object obj)
		{
			if (Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(INotificationRecipientHashtable), obj, true))
			{
				base.Add (key, obj);	//we want this to happen				
			}
		}
		
	}
}

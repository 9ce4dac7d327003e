/*
 * Keeps one process-wide NotifierHashtable, created on first use, that records which recipients
 * want which notification types from which notifiers. Before the table is updated, registration
 * checks that sender and recipient are both present, that they are not the same object, and that
 * the sender agrees through CanProvideNotifications. A rejected request is only written to the
 * debug log and never thrown. The array overloads loop over the types and call the single-type
 * overloads, which repeat the checks; removal and OnNotificationReceived go straight to the table.
 */
using System;

using Common.Logging;
using Common.Notifiers;

namespace Common.Util
{
	public class NotificationHelper : HelperClassBase
	{
		/// <summary>
		/// Shared by every caller; reach it through GetNotifiers so it exists before use.
		/// </summary>
		private static NotifierHashtable m_notifiers;
		protected static NotifierHashtable GetNotifiers()
		{
			if ( m_notifiers == null )
			{
				m_notifiers = new NotifierHashtable();
			}

			return m_notifiers;
		}

		public static void RegisterForNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			if ( fromObject != null )
			{
				if ( recipient != null )
				{
					if ( !fromObject.Equals( recipient ) ) // this check is SO IMPORTANT!
					{
						foreach ( NotificationType aType in notificationTypes )
						{
							NotificationHelper.RegisterForNotifications( fromObject, recipient, aType );
						}
					}
					else
					{
						Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "The sending object cannot be the same as the notification recipient object" );
					}
				}
				else
				{
					Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "No recipient provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "No sending object provided" );
			}
		}

		public static void RemoveFromNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType[] notificationTypes )
		{
			if ( fromObject != null )
			{
				if ( recipient != null )
				{
						// Unlike registration, this loop does not compare sender and recipient;
						// each type goes to the single-type removal, which passes the arguments to
						// the table as given.
						foreach ( NotificationType aType in notificationTypes )
						{
							NotificationHelper.RemoveFromNotifications( fromObject, recipient, aType );
						}
					}
				else
				{
					Logs.Dbg.Log( "NotificationHelper", "RemoveFromNotifications", "No recipient provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "NotificationHelper", "RemoveFromNotifications", "No sending object provided" );
			}
		}

		public static void RegisterForNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType notificationType )
		{
			if ( fromObject != null )
			{
				if ( recipient != null )
				{
					if ( !fromObject.Equals( recipient ) ) // this check is SO IMPORTANT!
					{
						// The sender decides per recipient and type; a refusal is logged with the
						// short class names of both objects.
						if ( fromObject.CanProvideNotifications( recipient, notificationType ) )
						{
							NotificationHelper.GetNotifiers().RegisterForNotifications( fromObject, recipient, notificationType );
						}
						else
						{
							Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications",
								"The '" + ShortClassName( fromObject ) + "' notifier cannot provide '" + notificationType.ToString()
								+ "' notifications to the requested '" + ShortClassName( recipient ) + "' recipient" );
						}
					}
					else
					{
						Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "The sending object cannot be the same as the notification recipient object" );
					}
				}
				else
				{
					Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "No recipient provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "NotificationHelper", "RegisterForNotifications", "No sending object provided" );
			}
		}

		public static void RemoveFromNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType notificationType )
		{
			NotificationHelper.GetNotifiers().RemoveFromNotifications( fromObject, recipient, notificationType );
		}

		public static bool CanProvideNotifications( INotifier fromObject, INotificationRecipient recipient, NotificationType notificationType )
		{
			bool rtn = false;

			if ( fromObject != null )
			{
				// The recipient is passed on even when null; only a null sender short-circuits to
				// false.
				rtn = fromObject.CanProvideNotifications( recipient, notificationType );
			}
			else
			{
				Logs.Dbg.Log( "NotificationHelper", "CanProvideNotifications", "No sending object provided" );
			}

			return rtn;
		}

		public static void OnNotificationReceived( INotifier fromObject, NotificationType notificationType )
		{
			// Passes the sender and type to the shared table, where the registrations made above
			// are kept.
			NotificationHelper.GetNotifiers().OnNotificationReceived( fromObject, notificationType );
		}

	}
}

/*
 * Keeps, for each notifying object, a NotificationTypeRecipientHashTable of recipients and the
 * notification types they want, keyed by the sender. Registering creates a sender's table on first
 * use. Removal, the capability check and delivery all look up that table and do nothing, or return
 * false, when the sender has none. Null senders or recipients are reported through Dbg.Log and
 * otherwise ignored.
 */
using Common.Util;
using Common.BaseClasses ;
using Common.Logging.Logs ;

namespace Common.Notifiers {
	/// <summary>
	/// Description of NotifierHashtable.
	/// </summary>
	public class NotifierHashtable : HashtableBase {
		public NotifierHashtable() {
		}
		
		public virtual void 
		RegisterForNotifications(INotifier fromObject, 
			INotificationRecipient recipient, 
			NotificationType notificationType) {
			Dbg.Log(fromObject, this, "RegisterForNotifications", "No sending object provided" ) ;
			if ( fromObject != null ) {
				Dbg.Log(recipient, this, "RegisterForNotifications", "No recipient provided" ) ;
				if ( recipient != null ) {
					NotificationTypeRecipientHashTable list 
					= (NotificationTypeRecipientHashTable) this[fromObject] ;
					// A sender not yet in the table comes back null here; its new table is stored
					// with base.Add, which skips this class's own type-checking Add.
					if ( list == null ) {
						list = new NotificationTypeRecipientHashTable( fromObject ) ;
						base.Add(fromObject, list) ;
					}
					list.RegisterForNotifications( recipient, notificationType ) ;
				}
			}
		}
		
		public virtual void
		RemoveFromNotifications(INotifier fromObject, 
			INotificationRecipient recipient,
			NotificationType notificationType) {
			Dbg.Log(fromObject, this, "RemoveFromNotifications", "No sending object provided" ) ;
			if ( fromObject != null ) {
				Dbg.Log(recipient, this, "RemoveFromNotifications", "No recipient provided" ) ;
				if ( recipient != null ) {
					NotificationTypeRecipientHashTable list 
					= (NotificationTypeRecipientHashTable) this[fromObject] ;
					// Unknown senders are ignored, and the sender's entry stays in this table even
					// after a recipient is removed.
					if ( list != null ) {
						list.RemoveFromNotifications( recipient, notificationType ) ;
					}
				}
			}
		}
		
		public virtual bool
		CanProvideNotifications(INotifier fromObject, 
			INotificationRecipient recipient,
			NotificationType notificationType) {
			// Stays false unless both arguments are non-null and the sender has a table.
			bool answer=false ;
			Dbg.Log(fromObject, this, "CanProvideNotifications", "No sending object provided" ) ;
			if ( fromObject != null ) {
				Dbg.Log(recipient, this, "CanProvideNotifications", "No recipient provided" ) ;
				if ( recipient != null ) {
					NotificationTypeRecipientHashTable list 
					= (NotificationTypeRecipientHashTable) this[fromObject] ;
					if ( list != null ) {
						answer=list.CanProvideNotifications( recipient, notificationType ) ;
					}
				}
			}
			return answer ;
		}
		
		public virtual void
		OnNotificationReceived(INotifier fromObject, 
			NotificationType notificationType) {
			Dbg.Log(fromObject, this, "OnNotificationReceived", "No sending object provided" ) ;
			if ( fromObject != null ) {
				NotificationTypeRecipientHashTable list 
				= (NotificationTypeRecipientHashTable) this[fromObject] ;
				// Only this sender's table is told of the notification; the recipients of other
				// senders are untouched.
				if ( list != null ) {
					list.OnNotificationReceived( notificationType ) ;
				}
			}
		}
		
		/// <summary>
		/// Stores the pair only when Dbg.VerifiedClassTypeAndNonNull accepts obj as a non-null
		/// INotificationRecipientHashtable; otherwise nothing is added.
		/// </summary>
		protected virtual void Add(object key, object obj) {
			if ( Dbg.VerifiedClassTypeAndNonNull(this, "Add", 
				typeof(INotificationRecipientHashtable), 
				obj, true) ) {
				base.Add(key, obj) ;
			}
		}
	}
}

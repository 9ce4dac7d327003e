/*
 * Keeps the set of recipients registered with one notifier and sends them its notifications. Each
 * recipient is stored as a hashtable key with a null value. Registration ignores null and
 * duplicates, and removal ignores unknown recipients. OnNotificationReceived calls each key that
 * is an INotificationRecipient, passing the sender and notification type fixed at construction.
 */
using System;
using System.Data.OleDb;
using System.Resources;
using System.Web;

using Common.BaseClasses;
using Common.Util;

namespace Common.Notifiers
{
    public class INotificationRecipientHashtable : HashtableBase
    {
        //#################### private data fields ####################
        private INotifier m_fromObject ;
        /// <summary>
        /// Set once by the constructor and passed to every recipient unchanged.
        /// </summary>
        private NotificationType m_notificationType ;

        
        //#################### CONSTRUCTORS ####################
        public INotificationRecipientHashtable ( INotifier fromObject, NotificationType notificationType )
        {
            FromObject = fromObject ;
            TypeOfNotification = notificationType ;
        }

        //#################### protected accessors ####################
        protected INotifier FromObject
        {
            get
            {
                return m_fromObject ;
            }
            set
            {
                // A null sender is only reported to the debug log. It is still stored and later
                // passed to recipients.
                Common.Logging.Logs.Dbg.Log ( value, this, "FromObject", "No object provided" ) ;
                m_fromObject = value ;
            }
        }
        
        protected NotificationType TypeOfNotification
        {
            get
            {
                return m_notificationType ;
            }
            set
            {
                m_notificationType = value ;
            }
        }

        //#################### INTERFACE - NotificationRecipientHashtable ####################

        public virtual void RegisterForNotifications ( INotificationRecipient recipient ) 
        {
            Common.Logging.Logs.Dbg.Log ( recipient, this, "RegisterForNotifications", "No recipient provided" ) ;
            if ( recipient != null )
            {
                // Registering the same recipient twice has no effect, so each recipient is
                // notified once per call.
                if ( ! Contains ( (Object) recipient ) )
                    base.Add ( (Object) recipient, (Object) null ) ;
            }
        }
        
        public virtual void RemoveFromNotifications ( INotificationRecipient recipient ) 
        {
            Common.Logging.Logs.Dbg.Log ( recipient, this, "RemoveFromNotifications", "No recipient provided" ) ;
            if ( recipient != null )
            {
                if ( Contains ( (Object) recipient ) )
                    base.Remove ( (Object) recipient ) ;
            }
        }
      
        /// <summary>
        /// The base class never refuses a requester. Nothing shown in this class calls this method.
        /// </summary>
        public virtual bool CanProvideNotifications ( INotificationRecipient objectRequestingNotifications )
        {
            // Assumed true, derived classes can privatize the list of registered notification receivers as they deem necessary
            return true ;
        }

        protected virtual void Add ( Object key, Object obj )
        {
            // Checks the value object, not the key, against INotificationRecipient before adding.
            if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "Add", typeof ( INotificationRecipient ), obj, true ) )
                base.Add ( key, obj ) ;
        }

        public virtual void OnNotificationReceived ()
        {
            Object[] v = HashtableHelper.GetKeys ( this ) ;
            if ( ! HelperClassBase.EmptyArray ( v ) )
            {
                int numObjects = v.Length ;
                for ( int i = 0 ; i < numObjects ; i ++ )
                {
                    Object obj = v[i] ;
                    // Each key is type-checked before the cast. Every recipient gets the same
                    // sender and notification type.
                    if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "OnNotificationReceived", typeof ( INotificationRecipient ), obj, true ) )
                    {
                        INotificationRecipient recipient = (INotificationRecipient) obj ;
                        recipient.OnNotificationReceived ( FromObject, TypeOfNotification ) ;
                    }
                }
            }
        }
    }
}

/*
 * Shared base for tree parts that passes state changes on: a STATE_CHANGED notice received from
 * another object is sent on to this object's own recipients, so changes climb the tree.
 */
using Common.Notifiers;
using Common.BaseClasses;
using Common.Util;

namespace Common.Trees
{
	public abstract class TreeCommonBase : NotifierBase, ITreeCommon
	{
		protected TreeCommonBase()
		{
		}

		#region Diagnostic Methods

		public override string Dump( Indentation indenter, string prefix )
		{
			string buffer = base.Dump( indenter, prefix );
			indenter.Indent();
			indenter.UnIndent();
			return buffer;
		}

		#endregion

		public override void OnNotificationReceived( INotifier fromObject, NotificationType notificationType )
		{
			if ( notificationType == NotificationType.STATE_CHANGED )
			{
				NotificationHelper.OnNotificationReceived( this, notificationType );
			}
		}
	}
}

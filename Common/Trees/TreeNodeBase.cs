/*
 * Base for tree nodes that know their parent. The constructor registers the parent for this node's
 * STATE_CHANGED notices. A node's key is not stored but asked of the parent each time, which
 * ToString relies on.
 */
using Common.Notifiers;
using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;

namespace Common.Trees
{
	/// <summary>
	/// The TreeNodeBase is a base class for all nodes in the tree.
	/// </summary>
	public abstract class TreeNodeBase : TreeCommonBase, ITreeNode
	{
		private ITreeNode m_parent = null;

		protected TreeNodeBase( ITreeNode parent )
		{
			m_parent = parent;

			if ( m_parent != null )
			{
				// The cast throws InvalidCastException when a non-null parent does not implement
				// INotificationRecipient.
				RegisterForNotifications( (INotificationRecipient)m_parent, NotificationType.STATE_CHANGED );
			}
		}

		#region ITreeNode Members

		public virtual ITreeNode GetParentTreeNode()
		{
			return m_parent;
		}

		public virtual object GetKey()
		{
			object key = null;

			ITreeNode treeParent = GetParentTreeNode();
			// When the check passes, the parent is cast to IMultipleValueTreeNode and asked for
			// this node's key; otherwise the key stays null.
			if ( Dbg.VerifiedClassTypeAndNonNull( this, "GetKey", typeof( IMultipleValueTreeNode ), treeParent, false ) )
			{
				IMultipleValueTreeNode parentMultiple = (IMultipleValueTreeNode)treeParent;
				key = parentMultiple.GetKeyFor( this );
			}

			return key;
		}

		#endregion

		#region Diagnostic Methods

		public override string Dump( Indentation indenter, string prefix )
		{
			string buffer = base.Dump( indenter, prefix );
			indenter.Indent();
			buffer += LoggingHelper.Dump( indenter, HelperClassBase.ShortClassName( m_parent ), "Parent Tree Node" );
			indenter.UnIndent();

			return buffer;
		}

        public virtual ITreeNode[] GetChildTreeNodes()
        {
            // this method is implemented in extended classes
            return null;
        }

        /// <summary>
        /// Falls back to "[Unknown]" whenever GetKey gives null.
        /// </summary>
        public override string ToString()
        {
            string str = "[Unknown]";
            object key = GetKey();            
            if ( key != null )
            {
                str = key.ToString();
            }
            return str;
        }

        #endregion
	}
}

/*
 * Holds one value as a tree node and announces every change to it. SetValue stores the value and
 * then notifies recipients, and the base constructor has already registered the parent as one, so
 * a change reaches the parent.
 */
using Common.BaseClasses;
using Common.Util;

namespace Common.Trees
{
	/// <summary>
	/// A tree node that holds a single value and notifies its recipients when the value changes.
	/// </summary>
	public class SingleValueTreeNode : TreeNodeBase, ISingleValueTreeNode
	{        
        private object m_value;

        public SingleValueTreeNode( ITreeNode parent ) : base( parent )
        {
        }

        /// <summary>
        /// The initial value goes through SetValue, so the parent is notified even at construction.
        /// </summary>
        public SingleValueTreeNode( ITreeNode parent, object val ) : base( parent )
        {
            SetValue( val );
        }

        #region ISingleValueTreeNode Members

		public virtual object GetValue()
        {
            return m_value;
        }

        public virtual void SetValue( object val )
        {
            m_value = val;
            NotifyRecipientsOfChange();
        }

		#endregion

        #region Diagnostic Methods

        public override string Dump( Indentation indenter, string prefix )
		{
			string buffer = base.Dump( indenter, prefix );
			indenter.Indent();
            buffer += LoggingHelper.Dump( indenter, m_value, "Value" );
			indenter.UnIndent();
			return buffer;
		}

		#endregion
    }
}

/*
 * Keeps a tree of nodes addressed by key paths, where each node maps keys to child nodes in a
 * hashtable. GetNodeAt walks a path one key at a time, handing the remaining keys to the child,
 * and can create missing nodes along the way. When it creates a child, the child is a single-value
 * node if its key is the last one in the path and a multiple-value node otherwise. GetValue reads
 * through GetNodeAt without creating nodes, while SetValue creates them first. RemoveNodeAt walks
 * the same paths but never creates anything, and each change to a node's table calls
 * NotifyRecipientsOfChange.
 */
using System;
using System.Collections;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Trees
{
	/// <summary>
	/// Class implementing tree-node functionality for values than can have multiple values
	/// </summary>
	public class MultipleValueTreeNode : TreeNodeBase, IMultipleValueTreeNode
	{
		/// <summary>
		/// The values in this node
		/// </summary>
		private Hashtable m_values = new Hashtable();

		/// <summary>
		/// Constructor requiring a parent
		/// </summary>
		/// <param name="parent"></param>
		public MultipleValueTreeNode(ITreeNode parent) : base( parent )
		{
		}
        
		#region IMultipleValueTreeNode Members

		/// <see cref="IMultipleValueTreeNode.GetNodeAt"/>
		public virtual ITreeNode GetNodeAt(object[] keys, bool createItIfNecessary)
		{
			ITreeNode node = null;
			Logs.Dbg.Log( this.EmptyArray( keys ), this, "GetNodeAt", "No key(s) provided" );
			if ( !this.EmptyArray( keys ) )
			{
				object firstKey = keys[ 0 ];
				Logs.Dbg.Log( firstKey, this, "GetNodeAt", "No first key found" );
				if ( firstKey != null )
				{
					// The Hashtable indexer returns null for a missing key, so a null firstNode
					// means there is no child yet.
					ITreeNode firstNode = ( ITreeNode )this.m_values[ firstKey ];
					if( firstNode == null )
					{
						if ( createItIfNecessary )
						{
							// The node type depends on how many keys remain. For the path
							// {"a","b"}, this level creates a multiple-value node for "a", and the
							// next level, given {"b"}, creates a single-value node.
							if ( keys.Length == 1 )
							{
								firstNode = new SingleValueTreeNode( this );
							}
							else
							{
								firstNode = new MultipleValueTreeNode( this );
							}
							this.m_values.Add( firstKey, firstNode );
							this.NotifyRecipientsOfChange();
						}
					}

					if ( firstNode != null )
					{
						if ( keys.Length == 1 )
						{
							node = firstNode;
						}
						else
						{
							// Construct a new sub-key array with the first key removed
							object[] subKeys = new object[ keys.Length - 1 ];
							// Copies keys[1..] into the new array. For example, {"a","b","c"}
							// becomes {"b","c"}, which is passed down to the child.
							Array.Copy( keys, 1, subKeys, 0, keys.Length - 1 );

							IMultipleValueTreeNode multipleValueTreeNode = firstNode as IMultipleValueTreeNode;
							if ( multipleValueTreeNode != null )
							{
								node = multipleValueTreeNode.GetNodeAt( subKeys, createItIfNecessary );
							}
							else if ( createItIfNecessary )
							{
								// A single-value child sits where the path has to go deeper. When
								// creating, it is replaced in this table by a new multiple-value
								// node, so the old child and its value are no longer reachable
								// from here.
								MultipleValueTreeNode multipleValueNode = new MultipleValueTreeNode( this );
								this.m_values[ firstKey ] = multipleValueNode;
								this.NotifyRecipientsOfChange();
								node = multipleValueNode.GetNodeAt( subKeys, createItIfNecessary );
							}
							else
							{
								Logs.Dbg.Log( this, "GetNodeAt", "There is a single-value node within the tree specified" );
							}
						}
					}
				}
			}
			return node;
		}

		/// <see cref="IMultipleValueTreeNode.GetValue"/>
		public virtual object GetValue(params object[] keys)
		{
			object objVal = null;
			Logs.Dbg.Log( this.EmptyArray( keys ), this, "GetValue", "No key(s) provided" );
			if ( !this.EmptyArray( keys ) )
			{
				// Passing false means a read never adds nodes. A missing path, or one that ends at
				// a multiple-value node, fails the type check and leaves the result null.
				ITreeNode node = this.GetNodeAt( keys, false );
				if ( Logs.Dbg.VerifiedClassTypeAndNonNull( this, "GetValue", typeof( ISingleValueTreeNode ), node, false ) )
				{
					ISingleValueTreeNode singleNode = ( ISingleValueTreeNode )node;
					objVal = singleNode.GetValue();
				}
			}
			return objVal;
		}

		/// <see cref="IMultipleValueTreeNode.SetValue"/>
		public void SetValue(object[] keys, object val)
		{
			Logs.Dbg.Log( this.EmptyArray( keys ), this, "SetValue", "No key(s) provided" );
			if ( !this.EmptyArray( keys ) )
			{
				// Passing true creates any missing nodes along the path, and replaces single-value
				// nodes met partway, before the value is set.
				ITreeNode node = this.GetNodeAt( keys, true );
				if ( Logs.Dbg.VerifiedClassTypeAndNonNull( this, "SetValue", typeof( ISingleValueTreeNode ), node, false ) )
				{
					ISingleValueTreeNode singleNode = ( ISingleValueTreeNode )node;
					singleNode.SetValue( val );
					this.NotifyRecipientsOfChange();
				}
			}
		}

		/// <see cref="IMultipleValueTreeNode.GetKeyFor"/>
		public virtual object GetKeyFor(ITreeNode node)
		{
			return HashtableHelper.GetKeyFor( this.m_values, node );
		}

		/// <see cref="BaseClass.Dump"/>
		public override string Dump(Indentation indenter, string prefix)
		{
			string dump = base.Dump( indenter, prefix );
			indenter.Indent();
			dump += LoggingHelper.Dump( indenter, this.m_values, "Values" );
			indenter.UnIndent();
			return dump;
		}

		#endregion

		#region ISingleMultipleValueTreeNode Members

		/// <see cref="IMultipleValueTreeNode.RemoveNodeAt"/>
		public virtual void RemoveNodeAt(params object[] keys)
		{
			Logs.Dbg.Log( this.EmptyArray( keys ), this, "RemoveNodeAt", "No key(s) provided" );
			if ( !this.EmptyArray( keys ) )
			{
				object firstKey = keys[ 0 ];
				Logs.Dbg.Log( firstKey, this, "RemoveNodeAt", "No first key found" );
				if ( firstKey != null )
				{
					if ( keys.Length == 1 )
					{
						// The ContainsKey check means recipients are notified only when something
						// is actually removed.
						if ( this.m_values.ContainsKey( firstKey ) )
						{
							this.m_values.Remove( firstKey );
							this.NotifyRecipientsOfChange();
						}
					}
					else 
					{
						object valueOfFirstKey = this.m_values[ firstKey ];
						if ( valueOfFirstKey != null )
						{
							// If the path runs into a single-value node, the call ends here and
							// nothing is removed.
							if ( valueOfFirstKey is IMultipleValueTreeNode )
							{
								IMultipleValueTreeNode multipleValueNode = ( IMultipleValueTreeNode )valueOfFirstKey;
								// Construct a new sub-key array with the first key removed
								object[] subKeys = new object[ keys.Length - 1 ];
								Array.Copy( keys, 1, subKeys, 0, keys.Length - 1 );
								multipleValueNode.RemoveNodeAt( subKeys );
							}
						}
					}
				}
			}
		}

		/// <see cref="TreeNodeBase.GetChildTreeNodes"/>
		public override ITreeNode[] GetChildTreeNodes()
		{
			ITreeNode[] childNodes = null;
			object[] values = HashtableHelper.GetValues( this.m_values );
			{
				if ( !this.EmptyArray( values ) )
				{
					// The order of the children follows the Hashtable's enumeration, which does
					// not keep insertion order.
					childNodes = ( ITreeNode[] )ArrayHelper.GetInstancesFromOfType( values, typeof( ITreeNode ) );
				}
			}
			return childNodes;
		}

		#endregion
	}
}

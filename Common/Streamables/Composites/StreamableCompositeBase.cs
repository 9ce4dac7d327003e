using System;
using System.IO;

using CLOG = Common.Logging.Logs;
using CBSE = Common.BaseClasses.BaseClass;
using CHCB = Common.Util.HelperClassBase;
using CLHE = Common.Util.LoggingHelper;

namespace Common.Streamables.Composites
{
	/// <summary>
	/// Summary description for StreamableCompositeBase.
	/// </summary>
	public abstract class StreamableCompositeBase : Common.Streamables.Simple.StreamableBase, IStreamableCompositeInterface
	{
		//========================================================================
		// Members
		//========================================================================
		private IStreamableCompositeInterface m_parent = null;
		private StreamableCompositeCollection m_children = null;

		//========================================================================
		// CTORs and DTORs
		//========================================================================
		//--------------------------------
		/// <summary>
		///  This constructor which takes no arguments is for creating the root node.
		/// </summary>
		public StreamableCompositeBase()
		{
			// A root node keeps a null parent; only the child collection is created.
			m_children = new StreamableCompositeCollection(this);
		}

		//--------------------------------
		public StreamableCompositeBase(TextReader reader)
		{
			// The collection must exist before ReadFrom runs, because reading adds children
			// through AddChild.
			m_children = new StreamableCompositeCollection(this);
			//Note: This will read the parent.        
			this.ReadFrom(reader);
		}

		//--------------------------------
		public StreamableCompositeBase(IStreamableCompositeInterface parent)
		{
			m_children = new StreamableCompositeCollection(this);
			this.SetParent(parent);
		}

		//--------------------------------
		public StreamableCompositeBase(IStreamableCompositeInterface parent, TextReader reader)
		{
			// Create the child collection before ReadFrom, which fills it through AddChild.
			m_children = new StreamableCompositeCollection(this);
			this.SetParent(parent);

			// Note: This will read the children (via AddChild).                        
			// Note: It will also expect the parent to exist and that the parent
			// is read before the children are added.  Hence it must have been
			// explicitly provided in a ctor call.                            
			this.ReadFrom(reader);
		}

		//========================================================================
		// Property Accessors.
		//========================================================================
		//--------------------------------
		//NOTE: SetParent is only used by the Collection class that must
		//implement IStreamableCompositeInterface
		public void SetParent(IStreamableCompositeInterface parent)
		{
			// Only this object's back link is set; the parent's child collection is not changed
			// here.
			m_parent = parent;
		}

		//--------------------------------
		protected StreamableCompositeCollection GetChildren()
		{
			return m_children;
		}

		//--------------------------------
		public IStreamableCompositeInterface GetParent()
		{
			return m_parent;
		}

		//--------------------------------
		// Adds a child to this streamable object.        
		public void AddChild(IStreamableCompositeInterface obj)
		{
			CLOG.Dbg.Log(obj, this, "AddChild", "No child provided");
			// A null child is ignored and nothing is added; the log call above runs first either
			// way.
			if (obj != null)
			{
				m_children.Add(obj);
			}
		}

		//--------------------------------
		public int IndexOfChild(IStreamableCompositeInterface obj)
		{
			// A null child leaves the result at -1.
			int index = -1;
			// Find the index in the ArrayList of the matching value.
			CLOG.Dbg.Log(obj, this, "IndexOfChild", "No child provided");
			if (obj != null)
			{
				index = m_children.IndexOf(obj);
			}
			return index;
		}

		//--------------------------------
		public void InsertChild(int index, IStreamableCompositeInterface obj)
		{
			CLOG.Dbg.Log(obj, this, "InsertChild", "No child provided");
			if (obj != null)
			{
				// Insert the child at the appropriate position.
				m_children.Insert(index, obj);
			}
		}

		//--------------------------------
		public void RemoveChild(IStreamableCompositeInterface obj)
		{
			CLOG.Dbg.Log(obj, this, "RemoveChild", "No child provided");
			if (obj != null)
			{
				// Remove the child at the appropriate position.
				m_children.Remove(obj);
			}
		}

		//--------------------------------
		public bool ContainsChild(IStreamableCompositeInterface obj)
		{
			// A null child always reports false.
			bool contains = false;
			CLOG.Dbg.Log(obj, this, "ContainsChild", "No child provided");
			// Check the child is in this group.
			if (obj != null)
			{
				contains = m_children.Contains(obj);
			}
			return contains;
		}

		//--------------------------------
		public IStreamableCompositeInterface this[int index]
		{
			get { return m_children[index]; }
			// Unlike AddChild and InsertChild, the setter passes the value through without a null
			// check.
			set { m_children[index] = value; }
		}

		//--------------------------------
		//-------------------
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			// Do not dump the parent here as it is normally the calling
			// object.
			string dump = base.Dump(indenter, prefix);
			indenter.Indent();
			// Only the parent's short class name is written, so the dump never walks back up into
			// the parent and its children.
			dump += CLHE.Dump(indenter, CHCB.ShortClassName(m_parent), "Parent");
			dump += CLHE.Dump(indenter, m_children, "Children");

			// Balances the Indent above so the caller's indentation level is restored.
			indenter.UnIndent();
			return dump;
		}
	}// END Class StreamableCompositeBase
}

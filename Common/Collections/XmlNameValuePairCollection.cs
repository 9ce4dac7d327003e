/*
 * Keeps a list of XmlNameValuePair items that all refer to an XML document held by the collection.
 * The collection stores its own clone of the document it is given. Each add or insert hands that
 * clone to the item before storing it. Null items are skipped by every adding method.
 */
using System;
using System.Xml;
using Common.Logging.Logs;
using Common.Util;
using Common.BaseClasses;
namespace Common.Collections
{
	/// <summary>
	/// Summary description for XmlNameValuePairCollection.
	/// </summary>
	public class XmlNameValuePairCollection : BaseCollectionBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public XmlNameValuePairCollection(XmlDocument doc)
		{
			SetDocument(doc);
		}
		protected XmlNameValuePairCollection(XmlDocument doc, XmlNameValuePair [] values)
		{
			// The document is set before the items are added, so each added item is given the
			// stored clone.
			SetDocument(doc);

			Add(values);
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		public void SetDocument(XmlDocument doc)
		{
			Dbg.Log(doc, this, "SetDocument", "No document provided");
			if (doc != null)
			{
				// XmlDocument.Clone makes a deep copy, so later changes to the caller's document
				// do not reach the one stored here.
				m_doc = (XmlDocument)doc.Clone();
			}
			else
			{
				m_doc = null;
			}

			// Go through every item in the collection and set the document on each one
			// of them...
			int count = Count;
			// Items already in the list are given the document passed in, not the stored clone;
			// items added later are given the clone.
			for (int i=0; i < count; i++)
			{
				XmlNameValuePair p = (XmlNameValuePair)this[i];
				Dbg.Log(p, this, "SetDocument", "No XmlNameValuePair at " + i.ToString() );
				if (p != null)
				{
					p.SetDocument(doc);
				}
			}
		}

		//--------------------------------------------------------------------

		public void Add(XmlNameValuePair obj)
		{
			Dbg.Log(obj, this, "Add", "No XmlNameValuePair provided");
			if (obj != null)
			{
				// The item is given the collection's document before it goes into the list, so
				// every added item refers to the same stored copy.
				obj.SetDocument(m_doc);
				List.Add( obj );
			}
		}

		public void Add(XmlNameValuePair [] objs)
		{
			if (objs != null)
			{
				int count = objs.Length;
				for (int i=0; i < count; i++)
				{
					XmlNameValuePair obj = objs[ i ];
					Dbg.Log(obj, this, "Add", "No object at " + i.ToString() );
					// Nulls in the array are skipped; the other entries keep their order.
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}

		public int IndexOf(XmlNameValuePair obj)
		{
			return List.IndexOf( obj );
		}

		public void Insert(int index, XmlNameValuePair obj)
		{
			Dbg.Log(obj, this, "Insert", "No XmlNameValuePair provided");
			if (obj != null)
			{
				// As with Add, the item is given the stored document first; an out-of-range index
				// throws from the underlying list.
				obj.SetDocument(m_doc);
				List.Insert( index, obj );
			}
		}

		public void Remove(XmlNameValuePair obj)
		{
			List.Remove( obj );
		}

		public bool Contains(XmlNameValuePair obj)
		{
			return List.Contains( obj );
		}

		public XmlNameValuePair [] ToArray()
		{
			// The array is sized to the current count, and CopyTo fills it in list order.
			XmlNameValuePair [] objs = new XmlNameValuePair[ List.Count ];
			List.CopyTo( objs, 0 );

			return objs;
		}

		//------------------
		//  Dumping/Tracing
		//------------------
		public override string Dump(Indentation indenter, string prefix)
		{
			// Only the base dump is returned; indenting and unindenting at once adds nothing to
			// it.
			string ret = base.Dump (indenter, prefix);
			indenter.Indent();

			indenter.UnIndent();
			return ret;
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private XmlDocument		m_doc;
	}
}

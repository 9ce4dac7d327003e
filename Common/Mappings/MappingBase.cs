/*
 * Base for keyed lookup tables held in a Hashtable, where each table also carries its own key and
 * an optional parent table. The parent link only feeds GetFullKeyName, which joins keys from root
 * to leaf with dots. Subclasses fill the table through GetMappings.
 */
using System;
using System.Collections;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Logging.LogWriters;
using Common.Util;

namespace Common.Mappings
{
	/// <summary>
	/// Summary description for MappingBase.
	/// </summary>
	public abstract class MappingBase : BaseClass, IDumpInterface
	{
		private Hashtable m_mappings = new Hashtable();
		private object m_key = null;
		private MappingBase m_parent = null;

		#region Builders
		protected MappingBase(object key)
		{
            SetKey(key);
		}
		protected MappingBase() 
		{
		}
		#endregion

		#region Helpers
		protected Hashtable GetMappings()
		{
			return m_mappings;
		}
		public virtual void Remove(object key)
		{
			Logs.Dbg.Log(key, this, "Remove", "No key provided");
			if(key != null)
			{
				Hashtable mappings = GetMappings();
				if(mappings != null)
				{
					mappings.Remove(key);
				}
			}
		}
		public virtual void SetKey(object key)
		{
			m_key = key;
		}
		public virtual object GetKey()
		{
			return m_key;
		}
		public string GetKeyString()
		{
			string keyString = "";
			object key = GetKey();
			if(key != null)
			{
				keyString = key.ToString();
			}
			return(keyString);
		}
		/// <summary>
		/// A missing key yields null, as the Hashtable indexer does; a null key returns null
		/// without any lookup.
		/// </summary>
		public virtual Object GetValue(Object key)
		{
			Object val = null;
			Logs.Dbg.Log(key, this, "GetValue", "No key provided");
			if(key != null)
			{
				Hashtable mappings = GetMappings();
				if(mappings != null)
				{
					try
					{
						val = mappings[key];
					}
					catch{}
				}
			}
			return (val);
		}
		/// <summary>
		/// Replaces the table rather than emptying it, so a Hashtable obtained earlier from
		/// GetMappings keeps the old entries.
		/// </summary>
		protected void Clear()
		{
			m_mappings = new Hashtable();
		}
		/// <summary>
		/// Returns null, not an empty array, when there are no entries. Non-string keys fall back
		/// to ToString, so a key of 7 appears as "7".
		/// </summary>
		public string[] GetKeyStrings()
		{
			string[] keys = null;
			Hashtable mappings = GetMappings();
			Logs.Dbg.Log(mappings, this, "GetKeyStrings", "No mappings available");
			if(mappings != null)
			{
				int num = mappings.Count;
				if(num>0)
				{
					keys = new string[num];
					for(int i=0; i<num; i++)
					{
						try
						{
							keys[i] = (string)HashtableHelper.GetKeyAt(mappings, i); 
						}
						catch
						{
							keys[i] = HashtableHelper.GetKeyAt(mappings, i).ToString(); 
						}
					}
				}
			}
			return keys;
		}
		/// <summary>
		/// Also returns null for an empty table.
		/// </summary>
		public Object[] GetKeys()
		{
			Object[] keys = null;
			Hashtable mappings = GetMappings();
			Logs.Dbg.Log(mappings, this, "GetKeys", "No mappings available");
			if(mappings != null)
			{
				int num = mappings.Count;
				if(num>0)
				{
					keys = new Object[num];
					for(int i=0; i<num; i++)
					{
						keys[i] = HashtableHelper.GetKeyAt(mappings, i); 
					}
				}
			}
			return keys;
		}
		public int Count()
		{
			int count = 0;
			Hashtable mappings = GetMappings();
			if(mappings != null)
			{
				count = mappings.Count;
			}
			return count;
		}
		public void SetParent(MappingBase parent)
		{
			m_parent = parent;
		}
		/// <summary>
		/// Recurses through the parents: a root keyed "Db" with a child keyed "Port" gives
		/// "Db.Port". The dot is added only when the parent part is non-empty, so an unkeyed root
		/// gives just "Port".
		/// </summary>
		public string GetFullKeyName()
		{
			string fullKey = "";
			if(m_parent != null)
			{
				fullKey += m_parent.GetFullKeyName();
				if(fullKey != "")
				{
					fullKey += ".";
				}
			}
			fullKey += GetKeyString();
			return fullKey;
		}
		#endregion
        #region Logging
        public override string Dump(Indentation indenter, string prefix)
        {
            string message = base.Dump(indenter, prefix);
            indenter.Indent();

            // The parent is dumped only by its short class name, so dumping does not recurse up
            // the parent chain.
            message += Dump(indenter, HelperClassBase.ShortClassName(m_parent), "Parent");
            message += Dump(indenter, m_key, "Key Value");
            message += Dump(indenter, m_mappings, "Mappings");

            indenter.UnIndent();
            return message;
        }
        #endregion
	}
}

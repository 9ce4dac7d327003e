/*
 * Keeps an ordered list of StringValueNameValuePair objects and adds lookup by name on top of the
 * positional list from BaseCollectionBase. Name lookups go through IndexOf(string), a linear scan
 * that stops at the first match, and both the string indexer and GetValue build on it. Nothing
 * prevents two pairs with the same name; the later ones stay in the list, but name lookups never
 * reach them.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;

namespace Common.Collections
{
	/**
	 * Wrapper to strongly type class for collections
	 */
 	public class StringValueNameValuePairCollection : BaseCollectionBase
	{
		public StringValueNameValuePairCollection() : base()
		{}

		public StringValueNameValuePairCollection(StringValueNameValuePair[] items) : base()
		{
			Add(items);
		}

		/// <summary>
		/// The getter yields the first pair with this name, or null. The setter replaces that pair
		/// in place, or appends when there is none. The stored pair keeps its own Name, so a pair
		/// whose Name differs from the key is not found later by that key. A value of any other
		/// type is not stored, only logged.
		/// </summary>
		public object this[string name]
		{
			get
			{
				object val = null;
				int index = IndexOf(name);

				if(index >= 0)
					val = (StringValueNameValuePair)this[index];

				return val;
			}
			set
			{
				if(value is StringValueNameValuePair)
				{
					int index = IndexOf(name);
					if(index >= 0)
						List[index] = value;
					else
						Add( (StringValueNameValuePair)value );
				}
				else
				{
					Dbg.Log( this, "this[name]", "Can't set an object of type " + 
						Common.Util.HelperClassBase.ShortClassName(value) + 
						", it must be a StringValueNameValuePair" );
				}
			}
		}

        /// <summary>
        /// Compares with string.CompareTo, which is culture-sensitive, and stops at the first hit.
        /// Returns -1 for a null name or when nothing matches; null entries are skipped.
        /// </summary>
        public int IndexOf(string name)
        {
			int rc = -1;

			Dbg.Log( name, this, "IndexOf", "No name provided" );
            if(name != null)
            {
				int count = Count;
				for(int i = 0; i < count; i++)
				{
					StringValueNameValuePair tmp = (StringValueNameValuePair)this[i];
					Dbg.Log( tmp, this, "IndexOf", "No item at " + i );
					if(tmp != null)
					{
						if(name.CompareTo(tmp.Name)==0)
						{
							rc = i;
							break;
						}
					}
				}
			}
			return rc;
		}
		
		public void Add ( StringValueNameValuePair obj )
		{
			List.Add ( obj );
		}

		/// <summary>
		/// Names for which EmptyObject is true are dropped without adding anything, and no
		/// duplicate check is made.
		/// </summary>
		public void Add ( string name, string val )
		{
			Dbg.Log( EmptyObject(name), this, "Add", "No name provided" );
			if(!EmptyObject(name))
				List.Add ( new StringValueNameValuePair(name, val) );
		}
		
		/// <summary>
		/// A null array adds nothing and null elements are skipped, so no null entries come in
		/// through this method.
		/// </summary>
		public void Add ( StringValueNameValuePair[] objs )
		{
			if(objs != null)
			{
				int count = objs.Length;
				for(int i = 0; i < count; i++)
				{
					StringValueNameValuePair tmp = (StringValueNameValuePair)objs[i];
					Dbg.Log( tmp, this, "Add", "No object at " + i );
					if(tmp != null)
						Add(tmp);
				}
			}
		}

		public int IndexOf ( StringValueNameValuePair obj )
		{
			return List.IndexOf ( obj );
		}
		
		public void Insert ( int index, StringValueNameValuePair obj )
		{
			List.Insert ( index, obj );
		}

		public void Remove ( StringValueNameValuePair obj )
		{
			List.Remove ( obj );
		}
		
		public bool Contains ( StringValueNameValuePair obj )
		{
			// If value is not in List, Contains returns false.
			return List.Contains ( obj );
		}
		
		/// <summary>
		/// Returns a new array sized to Count and filled in list order.
		/// </summary>
		public StringValueNameValuePair[] ToArray()
		{
			StringValueNameValuePair[] objs = 
				new StringValueNameValuePair[List.Count];
			
			List.CopyTo(objs, 0);

			return objs;
		}

		public override string Dump( Common.BaseClasses.Indentation indenter, string prefix )
		{
			string d = base.Dump(indenter, prefix);
			indenter.Indent();

			indenter.UnIndent();
			return d;
		}

		/// <summary>
		/// Returns Item2 of the first pair with this name, or null when the name is empty or not
		/// found.
		/// </summary>
		public object GetValue( string name )
		{
			object val = null;
			if(!EmptyObject(name))
			{
				StringValueNameValuePair p = (StringValueNameValuePair)this[name];
				if(p != null)
					val = p.Item2;
			}
			return val;
		}

	}
}

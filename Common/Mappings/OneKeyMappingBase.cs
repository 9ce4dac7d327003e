/*
 * Adds insertion to MappingBase tables and lets a lookup match a key either as given or by its
 * string form.
 */
using System;
using Common.Collections;
using Common.Logging;

namespace Common.Mappings
{
	/// <summary>
	/// Summary description for OneKeyMappingBase.
	/// </summary>
	public abstract class OneKeyMappingBase : MappingBase
	{
		#region Builders
		protected OneKeyMappingBase(object key) : base(key) 
		{
		}
		protected OneKeyMappingBase(object key, object[,] keyValueSets) : base(key)
		{
			Add(keyValueSets);
		}
		protected OneKeyMappingBase() 
		{
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Each row holds a key in column 0 and its value in column 1. Rows with a null key are
		/// skipped, so {{"a",1},{null,2}} adds only "a".
		/// </summary>
		protected virtual void Add(object[,] keyValueSets)
		{
			if(keyValueSets != null)
			{
				int num = keyValueSets.GetLength(0);
				for(int i=0; i<num; i++)
				{
					Object key = keyValueSets[i,0];
					Object val = keyValueSets[i,1];
					if(key != null)
					{
						Add(key, val);
					}
				}
			}
		}
		/// <summary>
		/// A duplicate key makes Hashtable.Add throw; the exception is caught and logged, and the
		/// first value is kept.
		/// </summary>
		public virtual void Add(object key, object val)
		{
			Logs.Dbg.Log(key, this, "Add", "No key provided");

			if ( key != null )
			{
				System.Collections.Hashtable mappings = GetMappings();

				Logs.Dbg.Log(mappings, this, "Add", "No mappings table available");

				if ( mappings != null )
				{
					try
					{
						mappings.Add(key, val);
					}
					catch(Exception ex)
					{
						Logs.Dbg.Log(this, "Add", "Problem with Key[" + GetFullKeyName() + "." + key + "]/Add ignored: " + ex.Message);
					}
				}
			}
		}
		/// <summary>
		/// Replaces the value for an existing key or adds a new entry, unlike Add, which keeps the
		/// first value.
		/// </summary>
		public virtual void Set(object key, object val)
		{
			Logs.Dbg.Log(key, this, "Set", "No key provided");

			if ( key != null )
			{
				System.Collections.Hashtable mappings = GetMappings();

				Logs.Dbg.Log(mappings, this, "Set", "No mappings table available");

				if ( mappings != null )
				{
					try
					{
                        if ( mappings.ContainsKey(key) )
                        {
                            mappings[key] = val;
                        }
                        else
                        {
                            mappings.Add(key, val);
                        }
                    }
					catch(Exception ex)
					{
						Logs.Dbg.Log(this, "Add", "Problem with Key[" + GetFullKeyName() + "." + key + "]/Add ignored: " + ex.Message);
					}
				}
			}
		}
		/// <summary>
		/// Tries the key object first, then its ToString form, so an int key 5 finds an entry
		/// stored under "5". A stored null value also falls through to the string lookup.
		/// </summary>
		public override object GetValue(object key)
		{
			object val = null;
			Logs.Dbg.Log(key, this, "GetValue", "No key provided");
			if(key != null)
			{
				string stringKey = key.ToString();
				Logs.Dbg.Log(stringKey, this, "GetValue", "No key string found");
				if(stringKey != null)
				{
					val = base.GetValue(key) ?? base.GetValue(stringKey);
				}
			}
			return (val);
		}
		#endregion
	}
}

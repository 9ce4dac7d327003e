/*
 * Maps text that starts with a DDL parameter direction to a TypeOfParameter by prefix matching
 * against name/value pairs, checked in the order they were added. The defaults cover IN OUT,
 * INOUT, IN and OUT; callers and subclasses can add more entries, and only pairs whose value is a
 * TypeOfParameter are stored.
 */
using System;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using Common.Collections;
using Common.Parsers.Implementations.DDL;


namespace Common.Parsers.Implementations.DDL.Functions
{
	/// <summary>
	/// Summary description for DDLFunctionParameterTypeStringBeginsWithCollection.
	/// </summary>
	public class DDLFunctionParameterTypeStringBeginsWithCollection : Common.Collections.StringBeginsWithCollectionBase
	{
		#region Construction
		public DDLFunctionParameterTypeStringBeginsWithCollection()
		{
			// The static INITIAL_VALUES array is already initialized when any constructor runs.
			Add(INITIAL_VALUES);
		}

		protected DDLFunctionParameterTypeStringBeginsWithCollection(NameValuePair[] objs)
		{
			Add(INITIAL_VALUES);
			Add(objs);
		}

		/// <summary>
		/// Order matters because matching stops at the first prefix: with "IN" listed before "IN
		/// OUT", text such as "IN OUT NUMBER" would map to IN instead of INOUT.
		/// </summary>
		private static NameValuePair[] INITIAL_VALUES = new NameValuePair[] 
			{new NameValuePair("IN OUT", DDLParameterBase.TypeOfParameter.INOUT),
			 new NameValuePair("INOUT", DDLParameterBase.TypeOfParameter.INOUT),
			 new NameValuePair("IN", DDLParameterBase.TypeOfParameter.IN),
			 new NameValuePair("OUT", DDLParameterBase.TypeOfParameter.OUT) };
		#endregion

		public virtual DDLParameterBase.TypeOfParameter this[string stringToMap]
		{
			get 
			{
				// UNKNOWN is returned for null input or when no stored name prefixes the text.
				DDLParameterBase.TypeOfParameter ret = DDLParameterBase.TypeOfParameter.UNKNOWN;

				Common.Logging.Logs.Dbg.Log(stringToMap, this, "this[string]", "No string to map provided");
				if (stringToMap != null) 
				{
					// Uppercasing and trimming make " in out number" become "IN OUT NUMBER", which
					// matches "IN OUT" first.
					stringToMap = stringToMap.ToUpper().Trim();

					// Now match
					int numItems = Count;
					for(int i=0; i<numItems; i++)
					{
						NameValuePair pair = (NameValuePair)this[i];
						Common.Logging.Logs.Dbg.Log(pair, this, "this[string]", "No item at " + i + " in the collection");

						if (pair != null) 
						{
							string paramName     = pair.Name;

							// If the base string begins with the name we know the type
							if (StringHelper.BeginningMatches(stringToMap, paramName))
							{
								ret = (DDLParameterBase.TypeOfParameter)pair.Val;
								break;
							}
						}
					}
				}
				return ret; 
			}
		}

		public virtual void Add(string beginsWithString, DDLParameterBase.TypeOfParameter val)
		{
			// Contains decides what counts as a duplicate; a rejected name is only logged and the
			// existing mapping is kept.
			if (!Contains(beginsWithString))
			{
				Add(new NameValuePair(beginsWithString, val));
			}
			else
			{
				Common.Logging.Logs.Dbg.Log(this, "Add", "'" + beginsWithString + "' already exists in the collection - request ignored");
			}
		}

		protected void Add(NameValuePair obj)
		{
			// obj is dereferenced directly, so callers must pass a non-null pair; the array
			// overload skips nulls before calling this.
			if (Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(DDLParameterBase.TypeOfParameter), obj.Val, true))
			{
				List.Add(obj);
			}
		}

		protected void Add(NameValuePair[] objs)
		{
			Common.Logging.Logs.Dbg.Log(objs, this, "Add", "No name/value pairs provided");
			if (objs != null)
			{
				int numObjs = objs.Length;
				for(int i=0; i<numObjs; i++)
				{
					NameValuePair obj = objs[i];
					Common.Logging.Logs.Dbg.Log(obj, this, "Add", "No name/value pair at " + i);
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}
	}
}

/*
 * Maps a DDL type phrase to a BasicValueType. The indexer upper-cases and trims the phrase, then
 * walks the entries in insertion order and returns the value of the first entry whose name matches
 * its beginning. INITIAL_VALUES are added first, so entries added later can only catch phrases
 * that no initial entry already matches. A null phrase, or one that matches nothing, gives
 * UNKNOWN.
 */
using System;
using Common.Util;
using Common.Logging;
using Common.Collections;

namespace Common.Parsers.Implementations.DDL
{
	/// <summary>
	/// Maps the start of a DDL data type phrase (such as "VARCHAR2(20)") to the
	/// basic value type it stands for. The first entry the phrase begins with wins,
	/// so longer names come before the shorter names they begin with.
	/// </summary>
	public class DDLBasicValueTypeStringBeginsWithCollection : Common.Collections.StringBeginsWithCollectionBase
	{
		#region Construction
		public DDLBasicValueTypeStringBeginsWithCollection()
		{
			Add(INITIAL_VALUES);
		}

		/// <summary>
		/// The initial values go in before objs, so the initial values are tried first. The
		/// protected Add used here does not check for duplicates, unlike the public Add.
		/// </summary>
		protected DDLBasicValueTypeStringBeginsWithCollection(NameValuePair[] objs)
		{
			Add(INITIAL_VALUES);
			Add(objs);
		}

		/// <summary>
		/// The order matters. "LONG RAW" comes before "LONG", and the BINARY_ names come before
		/// "BINARY". Otherwise "LONG RAW" would map to STRING, and "BINARY_INTEGER" would map to
		/// BYTE_ARRAY instead of INT.
		/// </summary>
		private static NameValuePair[] INITIAL_VALUES = new NameValuePair[] 
			{new NameValuePair("VARCHAR", BasicValueType.STRING),
			 new NameValuePair("NVARCHAR", BasicValueType.STRING),
			 new NameValuePair("CHAR", BasicValueType.STRING),
			 new NameValuePair("NCHAR", BasicValueType.STRING),
			 new NameValuePair("TEXT", BasicValueType.STRING),
			 new NameValuePair("NTEXT", BasicValueType.STRING),
			 new NameValuePair("CLOB", BasicValueType.STRING),
			 new NameValuePair("NCLOB", BasicValueType.STRING),
			 new NameValuePair("LONG RAW", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("LONG", BasicValueType.STRING),
			 new NameValuePair("INT", BasicValueType.INT),
			 new NameValuePair("SMALLINT", BasicValueType.SHORT),
			 new NameValuePair("BIGINT", BasicValueType.LONG),
			 new NameValuePair("TINYINT", BasicValueType.BYTE),
			 new NameValuePair("NUMBER", BasicValueType.NUMERIC),
			 new NameValuePair("NUMERIC", BasicValueType.NUMERIC),
			 new NameValuePair("DECIMAL", BasicValueType.DECIMAL),
			 new NameValuePair("MONEY", BasicValueType.DECIMAL),
			 new NameValuePair("FLOAT", BasicValueType.FLOAT),
			 new NameValuePair("REAL", BasicValueType.FLOAT),
			 new NameValuePair("DOUBLE", BasicValueType.DOUBLE),
			 new NameValuePair("DATE", BasicValueType.DATETIME),
			 new NameValuePair("SMALLDATETIME", BasicValueType.DATETIME),
			 new NameValuePair("TIMESTAMP", BasicValueType.DATETIME),
			 new NameValuePair("BIT", BasicValueType.BOOL),
			 new NameValuePair("BOOLEAN", BasicValueType.BOOL),
			 new NameValuePair("BLOB", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("RAW", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("BINARY_INTEGER", BasicValueType.INT),
			 new NameValuePair("BINARY_FLOAT", BasicValueType.FLOAT),
			 new NameValuePair("BINARY_DOUBLE", BasicValueType.DOUBLE),
			 new NameValuePair("PLS_INTEGER", BasicValueType.INT),
			 new NameValuePair("BINARY", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("VARBINARY", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("IMAGE", BasicValueType.BYTE_ARRAY),
			 new NameValuePair("SYS_REFCURSOR", BasicValueType.ORACLE_CURSOR),
			 new NameValuePair("REF CURSOR", BasicValueType.ORACLE_CURSOR) };
		#endregion

		public virtual BasicValueType this[string stringToMap]
		{
			get 
			{
				BasicValueType ret = BasicValueType.UNKNOWN;

				Common.Logging.Logs.Dbg.Log(stringToMap, this, "this[string]", "No string to map provided");
				if (stringToMap != null) 
				{
					// For example, " varchar2(20)" becomes "VARCHAR2(20)". It first matches
					// "VARCHAR" and gives STRING. "DATETIME" matches "DATE" and gives DATETIME.
					stringToMap = stringToMap.ToUpper().Trim();

					int numItems = Count;
					for(int i=0; i<numItems; i++)
					{
						NameValuePair pair = (NameValuePair)this[i];
						if (pair != null && StringHelper.BeginningMatches(stringToMap, pair.Name))
						{
							ret = (BasicValueType)pair.Val;
							break;
						}
					}
				}
				return ret; 
			}
		}

		public virtual void Add(string beginsWithString, BasicValueType val)
		{
			// Names that Contains reports as present are logged and ignored. New names go after
			// the initial ones, so adding "INTERVAL" would never be reached: "INT" matches it
			// first and gives INT.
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
			// Only pairs that pass the check against BasicValueType are stored. The indexer casts
			// every stored value to BasicValueType.
			if (obj != null && Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(BasicValueType), obj.Val, true))
			{
				List.Add(obj);
			}
		}

		protected void Add(NameValuePair[] objs)
		{
			if (objs != null)
			{
				foreach (NameValuePair obj in objs)
				{
					Add(obj);
				}
			}
		}
	}
}

/*
 * Gives position-based access to a Hashtable, treating the order in which its Keys and Values
 * collections enumerate as an index. Hashtable keeps those two collections in the same order, so
 * position i in Values belongs to position i in Keys, and GetKeyFor and RemoveObject rely on this
 * to map a value back to its key. Positions hold only while the table is unchanged, since adding
 * or removing entries can reorder it. Bad input is logged and yields null or -1.
 */
using System;
using System.Collections;
using Common.Logging.Logs;

namespace Common.Util
{
	/// <summary>
	/// Provides methods for indexed access to hash table keys and values.
	/// </summary>
	public class HashtableHelper : HelperClassBase
	{
		public static object GetObjectAt( Hashtable table, int position )
		{
			object obj = null;

			if ( table != null )
			{
				try
				{
					// Out-of-range positions return null without logging; a table of 3 entries
					// accepts 0 to 2, so position 3 gives null.
					if ( position >= 0 && position < table.Count )
					{
						ICollection collection = table.Values;
                        obj = ICollectionHelper.GetObjectAt( collection, position );
					}
				}
				catch ( Exception exc )
				{
					// Any exception while reading is logged, and the method still returns null.
					Dbg.LogExceptionError( "HashtableHelper", "GetObjectAt", exc );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "GetObjectAt", "No table provided" );
			}

			return obj;
		}

		public static object GetKeyAt( Hashtable table, int position )
		{
			object obj = null;

			if ( table != null )
			{
				try
				{
					if ( position >= 0 && position < table.Count )
					{
						ICollection collection = table.Keys;
                        obj = ICollectionHelper.GetObjectAt( collection, position );
					}
				}
				catch ( Exception exc )
				{
					Dbg.LogExceptionError( "HashtableHelper", "GetKeyAt", exc );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "GetKeyAt", "No table provided" );
			}

			return obj;
		}

		public static object[] GetKeys( Hashtable table )
		{
			object[] keys = null;

			if ( table != null )
			{
				ICollection c = table.Keys;
				if ( c != null )
				{
					int count = c.Count;
					// An empty table gives null, not an empty array, so callers must check for
					// null.
					if ( count > 0 )
					{
						keys = new object[ count ];
						for ( int i = 0; i < count; i++ )
						{
							keys[ i ] = GetKeyAt( table, i );
						}
					}
				}
				else
				{
                    Dbg.Log( "HashtableHelper", "GetKeys", "No ICollection available" );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "GetKeys", "No table provided" );
			}

			return keys;
		}

		public static object[] GetValues( Hashtable table )
		{
			object[] values = null;

			if ( table != null )
			{
				ICollection c = table.Values;
				if ( c != null )
				{
					int count = c.Count;
					if ( count > 0 )
					{
						values = new object[ count ];
						for ( int i = 0; i < count; i++ )
						{
							values[ i ] = HashtableHelper.GetObjectAt( table, i );
						}
					}
				}
				else
				{
                    Dbg.Log( "HashtableHelper", "GetValues", "No ICollection available" );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "GetValues", "No table provided" );
			}

			return values;
		}
	
		public static int IndexOfObject( Hashtable table, object obj )
		{
			int index = -1;

			if ( table != null )
			{
				if ( obj != null )
				{
					int count = table.Count;
					// Compares with Equals and stops at the first match, so with duplicate values
					// the lowest position wins; null values are logged and skipped.
					for ( int i = 0; i < count; i++ )
					{
						object o = HashtableHelper.GetObjectAt( table, i );
						if ( o != null )
						{
							if ( o.Equals( obj ) )
							{
								index = i;
								break;
							}
						}
						else
						{
                            Dbg.Log( "HashtableHelper", "IndexOfObject", "No object at " + i );
						}
					}
				}
				else
				{
                    Dbg.Log( "HashtableHelper", "IndexOfObject", "No object provided" );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "IndexOfObject", "No table provided" );
			}

			return index;
		}

		public static int IndexOfKey( Hashtable table, object key )
		{
			int index = -1;

			if ( table != null )
			{
				if ( key != null )
				{
					int count = table.Count;
					// Hashtable keys are unique, so at most one position can match.
					for ( int i = 0; i < count; i++ )
					{
						object o = HashtableHelper.GetKeyAt( table, i );
						if ( o != null )
						{
							if ( o.Equals( key ) )
							{
								index = i;
								break;
							}
						}
						else
						{
                            Dbg.Log( "HashtableHelper", "IndexOfObject", "No key at " + i );
						}
					}
				}
				else
				{
                    Dbg.Log( "HashtableHelper", "IndexOfObject", "No key provided" );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "IndexOfObject", "No table provided" );
			}

			return index;
		}

		public static object GetKeyFor( Hashtable table, object obj )
		{
			object key = null;

			if ( table != null )
			{
				if ( obj != null )
				{
					// Scans a snapshot of the values and uses the matching position to read the
					// key, relying on Keys and Values sharing one order; when several values are
					// equal, the first one decides.
					object[] values = HashtableHelper.GetValues( table );
					if ( EmptyObject( values ) == false )
					{
						int count = values.Length;
						for ( int i = 0; i < count; i++ )
						{
							object valueObj = values[ i ];
							if ( valueObj != null )
							{
								if ( valueObj.Equals( obj ) )
								{
									key = HashtableHelper.GetKeyAt( table, i );
									break;
								}
							}
						}
					}
				}
				else
				{
                    Dbg.Log( "HashtableHelper", "GetKey", "No object provided" );
				}
			}
			else
			{
                Dbg.Log( "HashtableHelper", "GetKey", "No table provided" );
			}

			return key;
		}

		public static void RemoveObject( Hashtable table, object obj )
		{
			// Only the key of the first matching value is removed, so duplicates of the value stay
			// in the table; a null table or an unmatched value leaves everything unchanged.
			object key = GetKeyFor( table, obj );
			if ( table != null && key != null )
			{
				table.Remove( key );
			}
		}
	}
}

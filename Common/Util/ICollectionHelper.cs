using System;
using System.Collections;

namespace Common.Util
{
	/// <summary>
	/// Helper class to manage ICollection object
	/// </summary>
	public class ICollectionHelper : Common.Util.HelperClassBase
	{
		/// <summary>
		/// Get an object at the position of a collection
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="position"></param>
		/// <returns></returns>
		public static object GetObjectAt ( ICollection collection, int position )
		{
			object retVal = null;
			if ( collection != null )
			{
				try
				{
					IEnumerator enumerator = collection.GetEnumerator ();
					if ( enumerator != null )
					{
						// Enumerates from the start and moves position + 1 times; position 0 gives
						// the first item. Each call costs O(position).
						for ( int i = 0; i <= position; i++ )
						{
							enumerator.MoveNext ();
						} // end for

						retVal = enumerator.Current;
					} // end if
					else
						Logging.Logs.Dbg.Log ( "ICollectionHelper", "GetObjectAt", "No collection enumerator" );
				} // end try
				catch ( Exception x )
				{
					// Any exception while enumerating is logged and the method returns null.
					Logging.Logs.Dbg.LogExceptionError ( "ICollectionHelper", "GetObjectAt", x );
				} // end
			} // end if
			else
				Logging.Logs.Dbg.Log ( "ICollectionHelper", "GetObjectAt", "No collection provided" );

			return retVal;
		} // end GetObjectAt()

		/// <summary>
		/// Get a string object at the position of a collection
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="position"></param>
		/// <returns></returns>
		public static string GetStringAt ( ICollection collection, int position )
		{
			string retVal = null;
			if ( collection != null )
			{
				object obj = GetObjectAt ( collection, position );
				if ( obj != null )
				{
					retVal = obj.ToString ();
				} // end if
			} // end if
			else
				Logging.Logs.Dbg.Log ( "ICollectionHelper", "GetStringAt", "No collection provided" );

			return retVal;
		} // end GetStringAt()

		/// <summary>
		/// Get an array of strings from the collection
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static string[] GetStringArray ( ICollection collection )
		{
			string[] retVal = null;
			if ( collection != null )
			{
				int count = collection.Count;
				// An empty collection returns null, not an empty array.
				if ( count > 0 )
				{
					retVal = new String [ count ];
					for ( int i = 0; i < count; i++ )
					{
						// Each call re-enumerates from the start, so filling n entries costs O(n²)
						// steps; null items become null entries.
						retVal [ i ] = GetStringAt ( collection, i );
					} // end for
				} // end if
			} // end if
			else
				Logging.Logs.Dbg.Log ( "ICollectionHelper", "GetStringArray", "No collection provided" );
			return retVal;
		} // end GetStringArray()
	} // end class ICollectionHelper
} // end namespace

using System;
using System.Collections;
using Common.Collections;
using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Class to implement something to create <see cref="Hashtable"/> of <see cref="String"/>/<see cref="String"/> values
	/// </summary>
	public class StringToStringHashtable : HashtableBase
	{
		public StringToStringHashtable()
		{
		}

		/// <summary>
		/// Constructor specifying an array of <see cref="StringValueNameValuePair"/> instances
		/// </summary>
		/// <param name="pairs">Array of string-value pairs</param>	
		public StringToStringHashtable( StringValueNameValuePair[] pairs )
		{
			this.Add( pairs );
		}
		
		///<see cref="HashtableBase.Add(object,object)"/>
		public virtual void Add( object key, object obj )
		{
			// The pair is stored only when both the key and the value pass the string check.
			// Otherwise it is dropped without throwing.
			if ( Logs.Dbg.VerifiedClassTypeAndNonNull( this, "Add", typeof( String ), key, true ) && Logs.Dbg.VerifiedClassTypeAndNonNull( this, "Add", typeof( String ), obj, true ) )
			{
				base.Add ( key, obj );
			}
		}

		/// <summary>
		/// Method to add a name value pair
		/// </summary>
		/// <param name="pair">The provided name/value pair</param>
		public virtual void Add( StringValueNameValuePair pair )
		{
			Logs.Dbg.Log( pair, this, "Add", "No name/value pair provided" );
			// A null pair is skipped after the log call.
			if ( pair != null )
			{
				this.Add( pair.Name, pair.Val );
			}
		}
		
		/// <summary>
		/// Method to add a set of name value pairs to the group...
		/// </summary>
		/// <param name="pairs">The provided array of name/value pairs</param>
		public virtual void Add( StringValueNameValuePair[] pairs )
		{
			Logs.Dbg.Log( pairs, this, "Add", "No name/value pairs provided" );
			if ( pairs != null )
			{
				// Null entries are passed on to Add(pair), which skips them.
				for ( int index = 0, count = pairs.Length; index < count; ++index )
				{
					StringValueNameValuePair pair = pairs[ index ];
					this.Add( pair );
				}
			}
		}

		/// <summary>
		/// Method to get the keys in the XML Hashtable as a single-dimensional <see cref="String"/> array
		/// </summary>
		/// <returns>The single-dimensional <see cref="String"/></returns>
		public virtual string[] ToArray()
		{
			// Only the keys are returned, in the order the table gives them. Add keeps non-string
			// keys out, so the copy into a string array fits.
			string[] keys = new string[ this.Count ];
			this.Keys.CopyTo( keys, 0 );
			return keys;
		}

		/// <summary>
		/// Converts the values in this string to string pairs
		/// </summary>
		/// <returns></returns>
		public virtual StringValueNameValuePair[] ToNameValuePairs()
		{
			// Stays null when no pair qualifies, so an empty table gives null rather than an empty
			// array.
			StringValueNameValuePair[] pairs = null;
			for ( int index = 0, count = this.Count; index < count; ++index )
			{
				string key = ( string )this.GetKeyAt( index );
				Logs.Dbg.Log( this.EmptyObject( key ), this, "ToNameValuePairs", "No key at " + index );
				// Entries whose key or value counts as empty are left out, so the result may hold
				// fewer than Count pairs.
				if ( !this.EmptyObject( key ) )
				{
					string val = ( string )this.GetObjectAt( index );
					Logs.Dbg.Log( this.EmptyObject( val ), this, "ToNameValuePairs", "No value at " + index );
					if ( !this.EmptyObject( val ) )
					{
						StringValueNameValuePair pair = new StringValueNameValuePair( key, val );
						// Append's result replaces pairs on every pass, and pairs is null before
						// the first qualifying entry.
						pairs = ( StringValueNameValuePair[] )ArrayHelper.Append( pairs, pair, typeof( StringValueNameValuePair ) );
					}
				}
			}
			return pairs;
		}
		
		/// <summary>
		/// Method to get all the values in the <see cref="Hashtable"/> as an array of <see cref="String"/>s
		/// </summary>
		/// <returns>The keys</returns>
		public virtual string[] GetKeys()
		{
			return StringArrayHelper.GetStrings( HashtableHelper.GetKeys( this ) );
		}
		
		/// <summary>
		/// Method to get all the values in the <see cref="Hashtable"/> as an array of <see cref="String"/>s
		/// </summary>
		/// <returns>The values</returns>
		public virtual string[] GetValues()
		{
			// Null when the helper gives no values array. Otherwise the result has the same length
			// and order as that array.
			string[] stringArray = null;
			object[] array = HashtableHelper.GetValues( this );
			if ( array != null )
			{
				stringArray = new string[ array.Length ];
				for ( int index = 0, count = array.Length; index < count; ++index )
				{
					object obj = array[ index ];
					// A value that fails the check leaves a null slot at its index, so indexes
					// still line up with the values array.
					if ( Logs.Dbg.VerifiedClassTypeAndNonNull( this, "GetValues", typeof( string ), obj, true ) )
					{
						stringArray[ index ] = ( string )obj;
					}
				}
			}
			return stringArray;
		}
	}
}

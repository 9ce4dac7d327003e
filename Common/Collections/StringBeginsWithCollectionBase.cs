using System;
using Common.Util;
using Common.Logging.Logs;
using Common.BaseClasses;

namespace Common.Collections
{
	/// <summary>
	/// Summary description for StringBeginsWithCollectionBase.
	/// </summary>
	public class StringBeginsWithCollectionBase : BaseCollectionBase
	{
		/// <summary>
		/// Base for collections of NameValuePair entries where only each entry's Name is used for
		/// matching.
		/// </summary>
		protected StringBeginsWithCollectionBase()
		{
		}

		///////////////////////
		// Query methods
		/// <summary>
		/// Get whether the given name is in the collection
		/// </summary>
		/// <param name="beginsWithString"></param>
		/// <returns></returns>
		public virtual bool Contains( string beginsWithString )
		{
			// Stays false when the argument is null or the collection holds no names. Otherwise
			// StringArrayHelper.HasString decides the match against the item names.
			bool result = false;

			if ( beginsWithString != null )
			{
				// This collection holds the begins with strings
				string[] nextNames = GetBeginsWithStrings();

				if ( !HelperClassBase.EmptyArray( nextNames ) )
				{
					result = StringArrayHelper.HasString( nextNames, beginsWithString );
				}
			}

			return result;
		}
		/// <summary>
		/// Return the begins with strings held in this collection
		/// </summary>
		/// <returns></returns>
		public string[] GetBeginsWithStrings()
		{
			// Stays null, not an empty array, when the collection is empty or every entry is null.
			string[] result = null;

			int nToCheck = Count;
			for ( int i = 0; i < nToCheck; i++ )
			{
				// A null entry passes the cast and is then logged and skipped, so the result can
				// be shorter than Count.
				NameValuePair ns = (NameValuePair)this[i];
				Dbg.Log( ns, this, "GetBeginsWithStrings", "No item at " + i + " in the collection" );
				if ( ns != null )
				{
					string name = ns.Name;
					// Names are appended in collection order, one call per entry.
					result = StringArrayHelper.Append( result, name );
				}
			}

			return result;
		}

		/// <summary>
		/// Where a string is in the collection
		/// </summary>
		/// <param name="obj">The string to check</param>
		/// <returns>the index of it, or -1 if it's not in it</returns>
		protected int IndexOf( NameValuePair obj )
		{
			return List.IndexOf( obj );
		}
		/// <summary>
		/// Insert a string into the collection of strings
		/// </summary>
		/// <param name="index">where to insert it</param>
		/// <param name="obj">The string to insert</param>
		protected void Insert( int index, NameValuePair obj )
		{
			List.Insert( index, obj );
		}
		/// <summary>
		/// Remove a string from the collection
		/// </summary>
		/// <param name="obj">The string to remove</param>
		protected void Remove( NameValuePair obj )
		{
			List.Remove( obj );
		}
		/// <summary>
		/// Check to see if a string is in the collection
		/// </summary>
		/// <param name="obj">The String to check for</param>
		/// <returns>whether it is or not</returns>
		protected bool Contains( NameValuePair obj )
		{
			return List.Contains( obj );
		}
		/// <summary>
		/// Get an string array of the strings in this collection
		/// </summary>
		/// <returns>The strings as an array</returns>
		protected NameValuePair[] ToArray()
		{
			NameValuePair[] result = new NameValuePair[List.Count];
			List.CopyTo( result, 0 );
			return result;
		}
	}
}

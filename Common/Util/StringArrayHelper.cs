/*
 * Provides null-tolerant operations on string arrays: slicing, searching, copying, appending and
 * removing, joining, comparing, and line-by-line edits such as stripping comments or trimming at a
 * phrase. Several methods return null rather than an empty array when there is nothing to return,
 * and missing arguments are logged to the debug log. Appending and removal are delegated to
 * ArrayHelper. PrefixLinesWith and AddSuffixesTo differ from the rest: they write into the array
 * they are given and return that same reference.
 */
using System;

using Common.Logging;

namespace Common.Util
{
	public class StringArrayHelper
	{
		public static string[] StringsAfter( string[] source, int index )
		{
			string[] rtn = null;

			if ( source != null )
			{
				int len = source.Length;
				// Copies the elements strictly after index; for example, length 5 and index 1 give
				// newLen 3, holding source[2] to source[4]. An index at or past the last element
				// yields null.
				if ( index < (len-1) )
				{
					// create
					int newLen = ( len - index - 1 );
					rtn = new string[ newLen ];
					int srcIdx = index + 1;
					for ( int i = 0; i < newLen; i++ )
					{
						rtn[i] = source[srcIdx++];
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "StringArrayHelper", "StringsAfter", "No source strings provided" );
			}

			return rtn;
		}

		public static string[] StringsBefore( string[] source, int index)
		{
			string[] rtn = null;

			if ( source != null )
			{
				int len = source.Length;
				// An index of 0 or less yields null; length 5 and index 2 give source[0] and
				// source[1]. An index at or past the length returns the source array itself rather
				// than a copy.
				if ( index > 0 )
				{
					if ( index < len )
					{
						// trim the last part of the collection
						rtn = new string[ index ];
						for ( int i = 0; i < index; i++ )
						{
							rtn[i] = source[i];
						}
					}
					else
					{
						rtn = source;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "StringArrayHelper", "StringsBefore", "No source array provided" );
			}

			return rtn;
		}

		public static bool HasString( string[] strings, string s )
		{
			bool rtn = false;

			if ( strings != null )
			{
				if ( s != null )
				{
					int len = strings.Length;
					for ( int i = 0; i < len; i++ )
					{
						string aString = strings[i];
						// CompareTo with a null element returns a positive value, so null entries
						// never match.
						if ( s.CompareTo( aString ) == 0  )
						{
							rtn = true;
							break;
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "StringArrayHelper", "HasString", "No string provided" );
				}
			}

			return rtn;
		}

		public static bool HasStringInHierarchy( string[] strings, string s )
		{
			bool rtn = false;

			// A string[] passes as object[] by array covariance, and an array holding only nulls
			// is treated like no array.
			if( HelperClassBase.EmptyArray( strings ) == false )
			{
				if ( s != null )
				{
					int len = strings.Length;
					for ( int i = 0; i < len; i++ )
					{
						string aString = strings[i];
						// An entry also matches as a dotted ancestor: the dot is appended before
						// the prefix test, so entry Common.Util matches Common.Util.CharHelper but
						// not Common.UtilX.
						if ( s.CompareTo( aString ) == 0 || 
							StringHelper.BeginningMatches( s, aString + "." ) )
						{
							rtn = true;
							break;
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "StringArrayHelper", "HasString", "No string provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "StringArrayHelper", "HasString", "No string array provided" );
			}

			return rtn;
		}

		public static string[] GetStrings( System.Array objs )
		{
			string[] rtn = null;

			if ( objs != null )
			{
				int len = objs.Length;
				// Keeps the length and positions of the source, leaving null wherever the source
				// value is null.
				rtn = new string[ len ];
				for ( int i = 0; i < len; i++ )
				{
					object aValue = objs.GetValue( i );
					if ( aValue != null )
					{
						string newString = aValue.ToString();
						rtn[i] = newString;
					}
				}
			}
			return rtn;
		}

		public static string[] NewStringArray( string[] strings )
		{
			string[] rtn = null;

			if ( strings != null )
			{
				int len = strings.Length;
				rtn = new string[ len ];
				for ( int i = 0; i < len; i++ )
				{
					string s = strings[i];
					if ( s != null )
					{
						rtn[i] = HelperClassBase.NewString( s );
					}
				}
			}

			return rtn;
		}

		public static string[] Append( string[] originalStrings, string stringToAppend )
		{
			// A null stringToAppend is still wrapped in a one-element array and passed on.
			return Append( originalStrings, new string[]{ stringToAppend } );
		}

		public static string[] Append( string[] originalStrings, string[] stringsToAppend )
		{
			string[] rtn = originalStrings; // just return the original if there is nothing to append

			if ( stringsToAppend != null )
			{
				rtn = (string[])ArrayHelper.Append( originalStrings, stringsToAppend, typeof( string ) );
			}
			else
			{
				Logs.Dbg.Log( "StringArrayHelper", "Append", "No strings to append provided" );
			}
			
			return rtn;
		}

		public static bool ValuesAreEqual( Array array1, Array array2 )
		{
			bool rtn = false;

			if ( array1 != null )
			{
				// Arrays of different length are unequal. Element pairs are compared by
				// StringHelper.ValuesAreEqual, and the first mismatch stops the loop.
				if ( ( array2 != null ) && ( array1.Length == array2.Length ) )
				{
					rtn = true; // until proven false
					for ( int i = 0; i < array1.Length; i++ )
					{
						object val1 = array1.GetValue( i );
						object val2 = array2.GetValue( i );
						if ( !StringHelper.ValuesAreEqual( val1, val2 ) )
						{
							rtn = false;
							break;
						}
					}
				}
			}
			else
			{
				// Two null arrays count as equal, while one null array against a non-null one
				// counts as unequal.
				if ( array2 == null )
				{
					rtn = true; // allow null comparisons
				}
			}

			return rtn;
		}

		public static string[] AddIfNotAlreadyPresent( string[] inArray, string valueToAdd )
		{
			string[] rtn = inArray;

			// HasString returns false for a null array, so a null inArray leads to an append.
			if( !HasString( rtn, valueToAdd ) )
			{
				rtn = Append( rtn, valueToAdd );
			}

			return rtn;
		}

		public static string[] Remove( string[] fromArray, string valueToRemove )
		{
			string[] rtn = fromArray;

			if ( fromArray != null )
			{
				int removed = 0;
				int len = fromArray.Length;
				for ( int i = 0; i < len; i++ )
				{
					string curr = fromArray[i];
					if ( curr != null )
					{
						if ( curr.CompareTo( valueToRemove ) == 0 )
						{
							// Each removal shifts later elements left, so the index into rtn is
							// reduced by the count already removed. Removing a from {a,b,a}
							// deletes at 0, then at 2-1=1, leaving {b}. A null valueToRemove
							// matches nothing.
							rtn = (string[])ArrayHelper.RemoveElementAt( rtn, typeof(string), i - removed );
							removed++;
						}
					}
				}
			}

			return rtn;
		}

		public static string GetConcatenatedStringFrom( string[] array )
		{
			return GetConcatenatedStringFrom( array, null );
		}

		public static string GetConcatenatedStringFrom( string[] array, string separator )
		{
			string rtn = null;

			if ( array != null )
			{
				bool first = true;
				int len = array.Length;
				for ( int i=0; i < len; i++ )
				{
					string curr = array[i];
					if ( curr != null )
					{
						// The separator goes only between non-null entries, so {a,null,b} with a
						// comma gives a,b, while an empty-string entry still takes a separator, so
						// {"",b} gives ,b.
						if ( !first )
						{
							if ( separator != null )
							{
								rtn += separator;
							}
						}					

						rtn += curr;
						first = false;
					}
				}
			}

			// return as null, no empty string!
			return rtn;
		}

		public static bool EmptyStringArray( string[] strings )
		{
			// Starts true, so a null array, a zero-length array, or one whose entries are all null
			// or empty counts as empty.
			bool rtn = true;

			if ( strings != null )
			{
				int len = strings.Length;
				for ( int i = 0; i < len; i++ )
				{
					string currString = strings[i];
					if ( !HelperClassBase.EmptyString( currString ) )
					{
						rtn = false;
						break;
					}
				}
			}

			return rtn;
		}

		public static string[] Uppercase( string[] strings )
		{
			// Works on a copy: the loop reads the original entries and overwrites only the
			// non-empty ones with ToUpper, which uses the current culture.
			string[] rtn = NewStringArray( strings );
			int len = ( rtn != null ) ? rtn.Length : 0;
			for ( int i = 0; i < len; i++ )
			{
				string aString = strings[i];
				if ( !HelperClassBase.EmptyString( aString ) )
				{
					rtn[i] = aString.ToUpper();
				}
			}
			return rtn;
		}

		public static string[] StripCommentsFromLines( string[] source, string commentMarker )
		{
			string[] rtn = null;

			if ( source != null )
			{
				if ( commentMarker != null )
				{
					int len = source.Length;
					rtn = new string[ len ];
					for ( int index = 0; index < len; index++ )
					{
						string line = source[ index ];
						// Keeps only the text before the first occurrence of the marker and writes
						// each stripped line to the trace log.
						int markIdx = line.IndexOf( commentMarker );
						// if found the marker
						if ( markIdx >= 0 )
						{
							// get the first part of the line/source
							rtn[ index ] = line.Substring( 0, markIdx );
							Logs.Trc.Log( false, "StringHelper", "StripCommentsFromLines", "A line was stripped of comments:" );
							Logs.Trc.Indent( false );
							Logs.Trc.Log( false, "StringHelper", "StripCommentsFromLines", "Source: " + line );
							Logs.Trc.Log( false, "StringHelper", "StripCommentsFromLines", "Result: " + rtn[index] );
							Logs.Trc.UnIndent( false );
						}
						else
						{
							rtn[ index ] = source[ index ];
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "StringHelper", "StripCommentsFromLines", "No comment marker provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "StringHelper", "StripCommentsFromLines", "No source strings provided" );
			}

			return rtn;
		}

		public static string GetStringFrom( string[] strings, string phraseBetweenStrings )
		{
			string rtn = null;

			// Returns null when every entry is null or empty. Otherwise null entries are skipped
			// and logged, and the phrase goes only between the kept entries.
			if ( !EmptyStringArray( strings ) )
			{
				bool first = true;
				int len = strings.Length;
				for ( int i = 0; i < len; i++ )
				{
					string aString = strings[i];
					if ( aString != null )
					{
						if ( first == true )
						{
							first = false;
						}
						else
						{
							rtn += phraseBetweenStrings;
						}

						rtn += aString;
					}
					else
					{
						Logs.Dbg.Log( "StringArrayHelper", "GetStringFrom", "No string at " + i );
					}
				}
			}

			return rtn;
		}

		public static string[] PrefixLinesWith( string[] lines, string prefix )
		{
			string[] rtn = lines;

			if ( lines != null )
			{
				int len = lines.Length;
				for ( int i = 0; i < len; i++ )
				{
					// Writes into the caller's array, so the input is changed as well as returned;
					// a null line becomes just the prefix.
					rtn[i] = ( prefix + lines[i] );
				}
			}

			return rtn;
		}

		public static string[] AddSuffixesTo( string[] lines, string suffix )
		{
			string[] rtn = lines;

			if ( lines != null )
			{
				int len = lines.Length;
				for ( int i = 0; i < len; i++ )
				{
					// Same in-place behaviour as PrefixLinesWith: the given array is modified and
					// returned.
					lines[i] = lines[i] + suffix;
				}
			}

			return rtn;
		}

		public static string[] RemoveLinesBeginningWith( string[] lines, string beginningPhrase )
		{
			string[] rtn = null;

			if ( beginningPhrase != null )
			{
				if ( lines != null )
				{
					foreach ( string aLine in lines )
					{
						// Kept lines are gathered into a new array; when the input is null or no
						// line is kept, the result stays null.
						if ( !StringHelper.BeginningMatches( aLine, beginningPhrase ) )
						{
							rtn = StringArrayHelper.Append( rtn, aLine );
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "StringHelper", "RemoveLinesBeginningWith", "No beginning phrase provided" );
			}

			return rtn;
		}

		public static string[] TrimLinesAt( string[] lines, string atPhrase )
		{
			string[] rtn = null;

			if ( atPhrase != null )
			{
				if ( lines != null )
				{
					int index;
					string newLine;
					foreach ( string aLine in lines )
					{
						// Cuts each line at the first occurrence of atPhrase and keeps lines
						// without it whole, building the result as a new array.
						index = aLine.IndexOf( atPhrase );
						if ( index >= 0 )
						{
							newLine = aLine.Substring( 0, index );
							rtn = StringArrayHelper.Append( rtn, newLine );
						}
						else
						{
							// take the whole thing
							rtn = StringArrayHelper.Append( rtn, aLine );
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "StringHelper", "TrimLinesAt", "No 'at phrase' provided" );
			}

			return rtn;
		}

	}
}

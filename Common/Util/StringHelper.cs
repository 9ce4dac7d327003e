using System;

using Common.Collections;
using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// A helper class that contains commonly needed String methods
	/// </summary>
	public class StringHelper : HelperClassBase
	{
		/// <summary>
		/// The Carriage Return String
		/// </summary>
		public const string CR = "\r";

		/// <summary>
		/// The Linefeed Return String
		/// </summary>
		public const string LF = "\n";

		/// <summary>
		/// A single tab character
		/// </summary>
		public const string TAB = "\t";

		/// <summary>
		/// Tab of namespaces
		/// </summary>
		public const string NAMESPACE_TABS = "";

		/// <summary>
		/// Tab of class names
		/// </summary>
		public const string CLASS_TABS = TAB;

		/// <summary>
		/// Tab of methods
		/// </summary>
		public const string METHOD_TABS = TAB + TAB;

		/// <summary>
		/// Tab of methods lines
		/// </summary>
		public const string METHOD_LINE_TABS = TAB + TAB + TAB;

		/// <summary>
		/// Determines if the beginning of a string matches the passed in string
		/// </summary>
		/// <param name="fullString">The string to be examined</param>
		/// <param name="beginningString">The beginning string to look for</param>
		/// <returns>True if the beginning of the full string matches the beginning 
		/// string, false otherwise</returns>
		public static bool BeginningMatches(string fullString, string beginningString)
		{
			bool result = false;

			if (fullString != null)
			{
				if (beginningString != null)
				{
					int stringSize = beginningString.Length;

					// A beginning string longer than the full string can never match. Checking
					// this first keeps Substring from being asked for more characters than exist.
					if (stringSize <= fullString.Length)
					{
						string subString = fullString.Substring (0, stringSize);

						if (beginningString.CompareTo (subString) == 0)
						{
							result = true;
						}
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"BeginningMatches", 
						"No beginning string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"BeginningMatches", 
					"No full string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Determines if the ending of a string matches the passed in string
		/// </summary>
		/// <param name="fullString">The string to be examined</param>
		/// <param name="endingString">The ending string to look for</param>
		/// <returns>True if the ending of the full string matches the ending 
		/// string, false otherwise</returns>
		public static bool EndingMatches(string fullString, string endingString)
		{
			bool result = false;

			if (fullString != null)
			{
				if (endingString != null)
				{
					int fullStringSize = fullString.Length;
					int endingStringSize = endingString.Length;

					if (fullStringSize >= endingStringSize)
					{
						string testString = StringHelper.Right
							(fullString, 
							endingStringSize
							);

						// An empty endingString gives an empty testString here. Its outcome is
						// then settled by EmptyString, not by the comparison, unlike
						// BeginningMatches, which matches "" against any string.
						if (!StringHelper.EmptyString (testString))
						{
							if (testString.CompareTo (endingString) == 0)
							{
								result = true;
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"EndingMatches", 
						"No ending string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"EndingMatches", 
					"No full string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns a copy of the string that is provided as the full string but minus the 
		/// additional string that is provided matches the end (ie. The resulting string will be minus
		/// the ending string if there is a match)
		/// </summary>
		/// <param name="fullString">The full string to look in</param>
		/// <param name="endingString">The ending string to look for</param>
		/// <returns>A copy of the full string without the ending string if it existed there.  If not, the 
		/// returned string will be a copy of the full string</returns>
		public static string StringWithoutEndingString
			(string fullString, 
			string endingString
			)
		{
			string result = null;

			if (fullString != null)
			{
				if (endingString != null)
				{
					// Only one copy of the ending is removed. Example: "file.txt.txt" minus ".txt"
					// gives "file.txt".
					if (StringHelper.EndingMatches (fullString, endingString))
					{
						int length = fullString.Length - endingString.Length;

						result = StringHelper.Left (fullString, length);
					}
					else
					{
						result = StringHelper.NewString (fullString);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"StringWithoutEndingString", 
						"No ending string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"StringWithoutEndingString", 
					"No full string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns a string containing the left part of the passed in full string of the length
		/// passed in.  If the length is equal to or greater than the actual length of the full
		/// string only the full string is returned.  (Note that if the length is zero, an
		/// empty string is returned)
		/// </summary>
		/// <param name="fullString">The full string to be examined</param>
		/// <param name="noOfChars">The number of characters to be retrieved</param>
		/// <returns>The string containing the left part of the full string,
		/// or null if there was no string to begin with</returns>
		public static string Left
			(string fullString, 
			int noOfChars
			)
		{
			string result = null;

			if (fullString != null)
			{
				// NOTE: If the nof chars == 0 an empty string is returned
				if (noOfChars >= 0)
				{
					// A negative count skips both branches, so null is returned without a log.
					if (noOfChars >= fullString.Length)
					{
						result = StringHelper.NewString (fullString);
					}
					else
					{
						result = fullString.Substring (0, noOfChars);
					}
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"Left", 
					"No full string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns a string containing the right part of the passed in full string of the length
		/// passed in.  If the length is equal to or greater than the actual length of the full
		/// string only the full string is returned.  (Note that if the length is zero, an
		/// empty string is returned)
		/// </summary>
		/// <param name="fullString">The full string to be examined</param>
		/// <param name="noOfChars">The number of characters to be retrieved</param>
		/// <returns>The string containing the right part of the full string,
		/// or null if there was no string to begin with</returns>
		public static string Right
			(string fullString, 
			int noOfChars
			)
		{
			string result = null;

			if (fullString != null)
			{
				// NOTE: If the nof chars == 0 an empty string is returned
				if (noOfChars >= 0)
				{
					int fullStringSize = fullString.Length;

					if (fullStringSize <= noOfChars)
					{
						result = StringHelper.NewString (fullString);
					}
					else
					{
						// Right counts back from the end. Example: "abcdef" with 2 starts at 4 and
						// gives "ef".
						int startingPosition = fullStringSize - noOfChars;

						result = fullString.Substring (startingPosition); 
					}
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"Right", 
					"No full string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Gets the sub-string found in the parsed string that is before the first 
		/// instance of the delimiter String that is passed in.  If the delimiter is not
		/// found, the entire string is returned
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="delimiter">The string used to delimit</param>
		/// <returns>The string that occurs before the first occurence of the
		/// passed in delimiter, or the entire string if there is no delimiter</returns>
		public static string SubStringBefore
			(string s, 
			string delimiter
			)
		{
			string result = null;

			if (s != null)
			{
				if (delimiter != null)
				{
					// An empty delimiter is found at 0 by String.IndexOf, so "" comes back.
					int thePosition = s.IndexOf (delimiter);

					if (thePosition >= 0)
					{
						result = s.Substring (0, thePosition);
					}
					else
					{
						// When the delimiter is missing, the same string instance is returned, not
						// a copy made with NewString.
						result = s;
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"SubStringBefore", 
						"No delimiter provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"SubStringBefore", 
					"No string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Gets the sub-string found in the parsed string that is after the first 
		/// instance of the delimiter string that is passed in. If the delimiter is not found,
		/// null is returned
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="delimiter">The string used to delimit</param>
		/// <returns>The string that occurs after the first occurence of 
		/// the passed in delimiter, or null if the delimiter was not found
		/// </returns>
		public static string SubStringAfter
			(string s, 
			string delimiter
			)
		{
			string result = null;

			int thePosition = s.IndexOf (delimiter);

			if (thePosition >= 0)
			{
				// NOTE: The logic is: Sum the length of the 
				// delimiter to the start position to get to
				// the position AFTER the end of the delimiter
				// then get the substring from there...

				result = s.Substring (thePosition + delimiter.Length);
			}

			return result;
		}

		/// <summary>
		/// Gets all of the sub-string that comes before the last instance of 
		/// the delimiter string that is passed in.  That it, everything that
		/// comes before the first instance of the delimiter starting with the 
		/// end of the string
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="delimiter">The string used to delimit</param>
		/// <returns>The string that occurs before the last instace of the 
		/// passed in delimiter, or null if there is no string</returns>
		public static string SubStringBeforeLastInstanceOf
			(string s, 
			string delimiter
			)
		{
			string result = null;

			if (s != null)
			{
				if (delimiter != null)
				{
					int thePosition = s.LastIndexOf (delimiter);

					if (thePosition >= 0)
					{
						result = s.Substring (0, thePosition);
					}
					else
					{
						result = s;
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"SubStringBeforeLastInstanceOf", 
						"No delimiter provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"SubStringBeforeLastInstanceOf", 
					"No string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Gets the sub-string that comes after the last instance of the 
		/// delimiter string that is passed in.  That is, everything that comes
		/// after the first instance of the passed in delimiter starting from the 
		/// end of the string
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="delimiter">The string used to delimit</param>
		/// <returns>The string that occurs after the last instace 
		/// of the passed in delimiter, or the original string if 
		/// there is no delimiter</returns>
		public static string SubStringAfterLastInstanceOf
			(string s, 
			string delimiter
			)
		{
			string result = null;

			if (s != null)
			{
				if (delimiter != null)
				{
					int thePosition = s.LastIndexOf (delimiter);

					if (thePosition >= 0)
					{
						// NOTE: The logic is: Sum the length of the 
						// delimiter to the start position to get to
						// the position AFTER the end of the delimiter
						// then get the substring from there...

						result = s.Substring (thePosition + delimiter.Length);
					}
					else
					{
						result = s;
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"SubStringAfterLastInstanceOf", 
						"No delimiter provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"SubStringAfterLastInstanceOf", 
					"No string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Gets the type of value that a string most likely represents
		/// </summary>
		/// <param name="str">The string to be examined</param>
		/// <returns>The type of value that the string most likely represents</returns>
		public static SimplestType GetSimplestType
			(string str
			)
		{
			SimplestType result = SimplestType.STRING;

			if ((str == null) || (str == ""))
			{
				result = SimplestType.NULL;
			}
			else if (str.Length == 1)
			{
				char c = str [0];

				if (CharHelper.IsNumber (c))
				{
					result = SimplestType.INTEGER;
				}
				else if (CharHelper.IsTrueFalse (c))
				{
					result = SimplestType.BOOLEAN;
				}
				else
				{
					result = SimplestType.CHARACTER;
				}

			}
			else
			{
				bool foundMatch = false;

				char c = str [0];

				if (c == '-')
				{
					// The leading '-' is dropped so the digit and period scan below works on the
					// magnitude only. The result set in this branch is replaced by that scan,
					// because foundMatch stays false here.
					str = str.Substring (1, str.Length - 1);

					if (StringHelper.GetSimplestType (str) == SimplestType.INTEGER)
					{
						result = SimplestType.INTEGER;
					}
					else if (StringHelper.GetSimplestType (str) == SimplestType.DECIMAL)
					{
						result = SimplestType.DECIMAL;
					}
					else
					{
						result = SimplestType.STRING;
					}
				}
				else if (CharHelper.IsTrueFalse (c))
				{
					string testString = str.ToUpper ();

					// Only these eight words, in any case, count as BOOLEAN for strings of two or
					// more characters. A multi-character string that starts with a true/false
					// character but is none of them falls through to the digit scan.
					if (testString.CompareTo ("TRUE") == 0 ||
						testString.CompareTo ("FALSE") == 0 ||
						testString.CompareTo ("YES") == 0 ||
						testString.CompareTo ("NO") == 0 ||
						testString.CompareTo ("T") == 0 ||
						testString.CompareTo ("F") == 0 ||
						testString.CompareTo ("Y") == 0 ||
						testString.CompareTo ("N") == 0
						)
					{
						foundMatch = true;
					}
				}

				if (foundMatch)
				{
					result = SimplestType.BOOLEAN;
				}
				else
				{
					bool foundPeriod = false;
					bool foundIllegal = false;

					int count = str.Length;

					for (int i = 0; i < count; i++)
					{
						c = str [i];

						// Any number of periods is accepted, so "1.2.3" classifies as DECIMAL. A
						// string of only periods, such as "..", does too.
						if (c == '.')
						{
							foundPeriod = true;
						}
						else if (!CharHelper.IsNumber (c))
						{
							foundIllegal = true;
							break;
						}
					}

					if (foundIllegal)
					{
						result = SimplestType.STRING;
					}
					else
					{
						// Reaching here means every character was a number character or a period.
						// The only remaining question is whether a period appeared.
						if (foundPeriod)
						{
							result = SimplestType.DECIMAL;
						}
						else
						{
							result = SimplestType.INTEGER;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Splits a string in to its component strings based on a starting and ending 
		/// delimiting character set.  
		/// </summary>
		/// <remarks>
		/// All references to ref variables in here must be checked before they are used since in most cases we'll assume that
		/// they are set to something non-null before we enter this method.  And although this is sometimes
		/// the case, it is not always true.
		/// </remarks>
		/// <param name="stringToBeSegmented">The string to be split</param>
		/// <param name="startingDelimiter">The string that begins the delimited string</param>
		/// <param name="endingDelimiter">The string that ends the delimited string</param>
		/// <param name="preDelimiterString">The string that is before the delimited string
		/// ('ref' declared variable)</param>
		/// <param name="delimitedString">The delimited string ('ref' declared variable)</param>
		/// <param name="postDelimiterString">The string that is after the delimited string
		/// ('ref' declared variable)</param>
		public static void SegmentString
			(string stringToBeSegmented, 
			string startingDelimiter, 
			string endingDelimiter, 
			ref string preDelimiterString, 
			ref string delimitedString, 
			ref string postDelimiterString
			)
		{
			// Null all out first...

			preDelimiterString	= null;
			delimitedString		= null;
			postDelimiterString	= null;

			// Then see what we can do...

			if (stringToBeSegmented != null)
			{
				int startingDelimiterPosition = -1;

				if (startingDelimiter != null)
				{
					startingDelimiterPosition = stringToBeSegmented.IndexOf (startingDelimiter);

					if (startingDelimiterPosition >= 0)
					{
						preDelimiterString = stringToBeSegmented.Substring (0, startingDelimiterPosition);
					}
				}

				if (endingDelimiter != null)
				{
					// The ending delimiter is searched for only after the whole starting
					// delimiter. This keeps the two from overlapping when they share characters.
					// Without a starting match the search starts at 0.
					int endingDelimiterPosition = stringToBeSegmented.IndexOf (endingDelimiter, (startingDelimiterPosition >= 0) ? startingDelimiterPosition + startingDelimiter.Length : 0);

					if (endingDelimiterPosition >= 0)
					{
						// delimitedString is filled only when both delimiters were found. With
						// only the ending delimiter present, the pre and delimited outputs stay
						// null but the post output is still set.
						if ((startingDelimiterPosition >= 0) &&
							(endingDelimiterPosition > startingDelimiterPosition))
						{
							delimitedString = stringToBeSegmented.Substring (startingDelimiterPosition + startingDelimiter.Length, endingDelimiterPosition - (startingDelimiterPosition + startingDelimiter.Length));						
						}

						// Everything after the ending delimiter is kept, even if it contains
						// further delimiter pairs. Only the first pair is segmented.
						postDelimiterString = stringToBeSegmented.Substring (endingDelimiterPosition + endingDelimiter.Length, (stringToBeSegmented.Length - (endingDelimiterPosition + endingDelimiter.Length)));
					}
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"FirstStringFoundIn", 
					"No source string provided"
					);
			}
		}

		/// <summary>
		/// Returns the portion of the string starting at a character position to a character 
		/// delimited by one of the strings passed in.  This can be used as a method to
		/// easily to set up to call methods like SubStringTerminatedWithFirstFoundString
		/// over and over again.  Note that in the case of a null result, 'newStartingPosition'
		/// is not filled in and the info is left alone.
		/// </summary>
		/// <param name="source">The string to be searched</param>
		/// <param name="stringsToSearchFor">A string describing the pattern to look for</param>
		/// <param name="startingPosition">The position to start search in the parsed string</param>
		/// <param name="firstFoundString">The 'out' variable that will house the found string</param>
		/// <param name="nextStartingPosition">The 'out' variable that will house the next starting position</param>
		/// <returns>The sub-string that is found, or null if there was no pattern found</returns>
		public static string SubStringTerminatedWithFirstFoundString
			(string source, 
			string[] stringsToSearchFor, 
			int startingPosition, 
			out string firstFoundString, 
			out int nextStartingPosition
			)
		{
			string result = null;

			firstFoundString = null;
			nextStartingPosition = -1;

			if (source != null)
			{
				if (!StringHelper.EmptyArray (stringsToSearchFor))
				{
					if (startingPosition >= 0)
					{
						int position = -1;

						FirstStringFoundIn
							(source, 
							stringsToSearchFor, 
							startingPosition, 
							out firstFoundString, 
							out position
							);

						if (position >= 0)
						{
							// nextStartingPosition skips the terminator that was found. Example:
							// source "a,b;c" with { ",", ";" } from 0 returns "a" and sets it to
							// 2.
							nextStartingPosition = position + firstFoundString.Length;
							result = source.Substring (startingPosition, position - startingPosition);
						}
						else
						// NOTE: What if there's no delimiting characters?
						// Then just return the rest of the string...
						{
							// With no terminator the rest of the string is returned and
							// nextStartingPosition stays -1. Callers looping on it stop there.
							result = source.Substring (startingPosition);
						}
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"SubStringTerminatedWithFirstFoundString", 
							"Bad starting position: " + startingPosition
							);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"SubStringTerminatedWithFirstFoundString", 
						"No strings to search for provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"SubStringTerminatedWithFirstFoundString", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Finds the first string found in the examined string of all 
		/// the strings to look for passed in
		/// </summary>
		/// <param name="stringToSearch">The string to be analyzed</param>
		/// <param name="stringsToLookFor">The array of strings to look for</param>
		/// <param name="firstFoundString">The 'out' variable that will hold
		/// the first found string</param>
		/// <param name="position">The 'out' variable that will hold the 
		/// position of where the first found string was found</param>
		public static void FirstStringFoundIn
			(string stringToSearch, 
			string[] stringsToLookFor, 
			out string firstFoundString, 
			out int position
			)
		{
			StringHelper.FirstStringFoundIn
				(stringToSearch, 
				stringsToLookFor, 
				0, 
				out firstFoundString, 
				out position
				);
		}

		/// <summary>
		/// Finds the first string found in the examined string of all 
		/// the strings to look for passed in starting at a particular
		/// position in the source
		/// </summary>
		/// <param name="stringToSearch">The string to be analyzed</param>
		/// <param name="stringsToLookFor">The array of strings to look for</param>
		/// <param name="startingPosition">The position to start looking</param>
		/// <param name="firstFoundString">The 'out' variable that will hold
		/// the first found string</param>
		/// <param name="position">The 'out' variable that will hold the 
		/// position of where the first found string was found</param>
		public static void FirstStringFoundIn
			(string stringToSearch, 
			string[] stringsToLookFor, 
			int startingPosition, 
			out string firstFoundString, 
			out int position
			)
		{
			// Rest the holders first...

			firstFoundString = null;
			position = -1;

			if (stringToSearch != null)
			{
				if (stringsToLookFor != null)
				{
					int howMany = stringsToLookFor.Length;

					for (int i = 0; i < howMany; i++)
					{
						string stringToLookFor = stringsToLookFor [i];

						if (stringToLookFor != null)
						{
							// Every entry is searched from startingPosition, and the lowest index
							// wins. Array order matters only for ties.
							int thisPosition = stringToSearch.IndexOf (stringToLookFor, startingPosition);

							if (thisPosition >= 0)
							{
								if (position >= 0)
								{
									// The strict comparison keeps the earlier array entry when two
									// strings are found at the same position. With { "ab", "a" }
									// searched in "abc", the result is "ab" at 0.
									if (thisPosition < position)
									{
										position = thisPosition;
										firstFoundString = stringToLookFor;
									}
								}
								else
								{
									position = thisPosition;
									firstFoundString = stringToLookFor;
								}
							}
						}
						else
						{
							Logs.Dbg.Log
								("StringHelper", 
								"FirstStringFoundIn", 
								"No string at " + i
								);
						}
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"FirstStringFoundIn", 
						"No strings to search for provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"FirstStringFoundIn", 
					"No source string provided"
					);
			}
		}

		/// <summary>
		/// Returns a string for the full name of a person given their name parts
		/// </summary>
		/// <param name="prefix">The prefix of the name</param>
		/// <param name="firstName">The first name of the person to be put together</param>
		/// <param name="middleInitial">The middle initial of the person to be put together</param>
		/// <param name="lastName">The last name of the person to be put together</param>
		/// <param name="suffix">The suffix of the person to be put together</param>
		/// <returns>The person's name as it would be shown on an envelope, or an empty 
		/// string if there a problem</returns>
		public static string GetFullNameFromParts
			(string prefix, 
			string firstName, 
			string middleInitial, 
			string lastName, 
			string suffix
			)
		{
			string result = "";

			if (!StringHelper.EmptyString (prefix))
			{
				result += prefix.Trim () + " ";
			}

			if (!StringHelper.EmptyString (firstName))
			{
				result += firstName.Trim () + " ";
			}
			else
			{
				// A missing first name becomes the placeholder "<?>", so the result is never
				// empty. Example: all parts null gives "<?> <?>".
				result += "<?> ";
			}

			if (!StringHelper.EmptyString (middleInitial))
			{
				result += middleInitial.Trim () + " ";
			}

			if (!StringHelper.EmptyString (lastName))
			{
				result += lastName.Trim ();
			}
			else
			{
				// The last name, or its placeholder, carries no trailing space. That is why the
				// suffix below adds its own leading one. Example: "P", "F", "M", "L", "S" gives "P
				// F M L S".
				result += "<?>";
			}

			if (!StringHelper.EmptyString (suffix))
			{
				result += " " + suffix.Trim ();
			}

			return result;
		}

		/// <summary>
		/// Returns a string for the full name of a person minus the prefix and suffix
		/// given their name parts
		/// </summary>
		/// <param name="firstName">The first name of the person to be put together</param>
		/// <param name="middleInitial">The middle initial of the person to be put together</param>
		/// <param name="lastName">The last name of the person to be put together</param>
		/// <returns>The person's name as it would be shown on an envelope, or an empty 
		/// string if there a problem</returns>
		public static string GetFullNameFromParts
			(string firstName, 
			string middleInitial, 
			string lastName
			)
		{
			return StringHelper.GetFullNameFromParts (null, firstName, middleInitial, lastName, null);
		}

		/// <summary>
		/// Determines how many lines (separated by \r\n) make up the passed in string
		/// </summary>
		/// <param name="stringToTest">The string to be analyzed</param>
		/// <returns>The number of lines that make up the passed in string</returns>
		public static int LinesInString (string stringToTest)
		{
			int result = 0;

			if (stringToTest != null)
			{
				string[] lines = StringHelper.LinesFromString (stringToTest);

				if (lines != null)
				{
					result = lines.Length;
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"LinesInString", 
					"No string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Determines if the string contains any carriage returns, or line feeds, or carriage
		/// return/ line feed pairs
		/// </summary>
		/// <param name="s">The string to be analyzed</param>
		/// <returns>True if it contains a line break, false otherwise</returns>
		public static bool IsMultiLineString (string s)
		{
			bool result = false;

			if (s != null)
			{
				// The string is trimmed first, so line breaks only at the start or end do not
				// count. Example: "abc\n" is not multi-line, but "a\nb" is.
				s = s.Trim ();

				if (StringHelper.IndexOfNextLineBreak (s, 0) >= 0)
				{
					result = true;
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"IsMultiLineString", 
					"No string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns the first part of a string up to first carraige return.  That is, the first line
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <returns>The first part of the string upto the first carriage return, or null if there was no string</returns>
		public static string FirstLineFrom (string s)
		{
			string result = null;

			if (s != null)
			{
				int position = StringHelper.IndexOfNextLineBreak (s, 0);

				if (position >= 0)
				{
					result = s.Substring (0, position);
				}
				else
				{
					result = StringHelper.NewString (s);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an array of strings, each element of the array being a line of string delimited
		/// by a \r or \n or \r\n in the case of the notepad, with both ends of each line trimmed
		/// of whitespace
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <returns>An array of strings</returns>
		public static string[] LinesFromStringWithBothEndsTrimmed (string s)
		{
			string[] result = StringHelper.LinesFromString (s);

			if (result != null)
			{
				int count = result.Length;

				for (int i = 0; i < count; i++)
				{
					string s2 = result [i];

					// The lines are trimmed in place in the array that LinesFromString returned.
					result [i] = s2.Trim ();
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an array of strings, each element of the array being a line of string delimited
		/// by a \r or \n or \r\n in the case of the notepad, with the ends of the line trimmed
		/// of extraneous whitespace characters
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <returns>An array of strings</returns>
		public static string[] LinesFromStringWithTrimmedEnds (string s)
		{
			string[] result = StringHelper.LinesFromString (s);

			if (result != null)
			{
				int count = result.Length;

				for (int i = 0; i < count; i++)
				{
					string s2 = result [i];

					result [i] = s2.TrimEnd ();
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an array of strings, each element of the array
		/// being a line of string delimited by a \r or \n or \r\n
		/// in the case of the notepad
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <returns>An array of strings</returns>
		public static string[] LinesFromString (string s)
		{
			string[] result = null;
			
			if (s != null)
			{
				int startingPosition = 0;

				do
				{
					// startingPosition is overwritten with the start of the next line, or with -1
					// after the last one. The loop runs until it is no longer positive.
					string line = StringHelper.GetFirstLineStartingAt 
						(s, 
						startingPosition, 
						out startingPosition
						);

					// A string that ends with a line break produces a final empty line. The last
					// call starts at s.Length and returns "". Example: "a\n" gives "a" and "".
					if (line != null)
					{
						result = StringArrayHelper.Append (result, line);
					}
				}
				while (startingPosition > 0);
				// Note that when the nextStartingPosition is -1 it means
				// that there are no more lines...
			}

			return result;
		}

		/// <summary>
		/// Gets the first delimited portion of a multi-line string
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <returns>The string comprising the first line of the multi-line
		/// string, or the whole string if there is no line breaks</returns>
		public static string GetFirstLineFrom (string s)
		{
			return StringHelper.GetFirstLineStartingAt (s, 0);
		}

		/// <summary>
		/// Gets the first delimited portion of a multi-line string
		/// starting at a certain position
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="startingPosition">The starting position to look</param>
		/// <returns>The string comprising the first line of the multi-line
		/// string, or the whole string if there is no line breaks</returns>
		public static string GetFirstLineStartingAt 
			(string s, 
			int startingPosition
			)
		{
			int nextLineStartsAt = -1;

			return StringHelper.GetFirstLineStartingAt 
				(s, 
				startingPosition, 
				out nextLineStartsAt
				);
		}

		/// <summary>
		/// Gets the first delimited portion of a multi-line string
		/// starting at a certain position
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="startingPosition">The starting position to look</param>
		/// <param name="nextLineStartsAt">The 'out' variable holding the next 
		/// line's position after the first delimited portion of a multi-line string,
		/// or -1 if there were no more lines</param>
		/// <returns>The string comprising the first line of the multi-line
		/// string, or the whole string if there is no line breaks</returns>
		public static string GetFirstLineStartingAt 
			(string s, 
			int startingPosition, 
			out int nextLineStartsAt
			)
		{
			string result = null;
			nextLineStartsAt = -1;

			if (s != null)
			{
				if (startingPosition >= 0)
				{
					string lineBreak = null;

					int position = StringHelper.IndexOfNextLineBreak 
						(s, 
						startingPosition, 
						ref lineBreak
						);

					if (position >= 0)
					{
						result = s.Substring (startingPosition, position - startingPosition);

						// When a break ends the string, this points at s.Length. The next call
						// then returns an empty line and reports -1.
						nextLineStartsAt = position + lineBreak.Length;
					}
					else
					{
						// With no further break the rest of the string is returned and
						// nextLineStartsAt stays -1. That -1 is what tells LinesFromString to
						// stop.
						result = s.Substring (startingPosition);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"GetFirstLineStartingAt", 
						"Bad starting position: " + startingPosition
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"GetFirstLineStartingAt", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Pads the front of the string passed in with the string specified
		/// but only upto the total length as passed in
		/// </summary>
		/// <param name="stringToPad">The string to pad</param>
		/// <param name="padString">The string to use as the pad</param>
		/// <param name="totalEndingLength">The total length of the string to be 
		/// returned</param>
		/// <returns>A new string padded with as many pad strings as it takes to make up
		/// the total ending length.  If the initial string is longer than the total
		/// ending length, the initial string is returned as a copy</returns>
		public static string PadFrontWith
			(string stringToPad, 
			string padString, 
			int totalEndingLength
			)
		{
			string result = StringHelper.NewString (stringToPad);

			int totalLengthSoFar = 0;

			if (stringToPad != null)
			{
				totalLengthSoFar = stringToPad.Length;
			}

			// A string already at or over totalEndingLength is returned as the copy made above,
			// with no truncation.
			if (totalLengthSoFar < totalEndingLength)
			{
				if (!StringHelper.EmptyObject (padString))
				{
					string padding = null;

					do
					{
						padding += padString;
						// Whole copies of padString are added in front until the length is
						// reached. Any overshoot is cut from the left so stringToPad itself stays
						// intact. Example: "x" padded with "ab" to 4 gives "ababx", which is then
						// cut to "babx".
						result = padding + stringToPad;
					}
					while (result.Length < totalEndingLength);

					// Because of the fact that the pad string might
					// not divide evenly into the total ending length,
					// we need to truncate the sucker if its over...

					result = result.Substring (result.Length - totalEndingLength);
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"PadFrontWith", 
						"No pad string provided"
						);
				}
			}

			return result;
		}

		/// <summary>
		/// Pads the end of the string passed in with the string specified
		/// but only upto the total length as passed in
		/// </summary>
		/// <param name="stringToPad">The string to pad</param>
		/// <param name="padString">The string to use as the pad</param>
		/// <param name="totalEndingLength">The total length of the string to be 
		/// returned</param>
		/// <returns>A new string padded with as many pad strings as it takes to make up
		/// the total ending length.  If the initial string is longer than the total
		/// ending length, the initial string is returned as a copy</returns>
		public static string PadEndWith
			(string stringToPad, 
			string padString, 
			int totalEndingLength
			)
		{
			string result = StringHelper.NewString (stringToPad);

			int totalLengthSoFar = 0;

			if (stringToPad != null)
			{
				totalLengthSoFar = stringToPad.Length;
			}

			if (totalLengthSoFar < totalEndingLength)
			{
				if (!StringHelper.EmptyObject (padString))
				{
					// Any overshoot is cut from the right. Example: "x" padded with "ab" to 4
					// gives "xabab", which is then cut to "xaba".
					do
					{
						result += padString;
					}
					while (result.Length < totalEndingLength);

					// Because of the fact that the pad string might
					// not divide evenly into the total ending length,
					// we need to truncate the sucker if its over...

					result = result.Substring (0, totalEndingLength);
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"PadEndWith", 
						"No pad string provided"
						);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the string embedded in the passed in container string with
		/// the passed in prefix and postfix.  NOTE that the relative busy-ness
		/// of this method would allow us to segregate more specific methods
		/// out into their own.  However, because it is so commonly used we keep
		/// it here
		/// </summary>
		/// <param name="container">The container to search through</param>
		/// <param name="prefix">The prefix to look for</param>
		/// <param name="postfix">The postfix to look for</param>
		/// <returns>The embedded string, or null if there was none</returns>
		public static string GetEmbeddedString 
			(string container, 
			string prefix, 
			string postfix
			)
		{	
			string fullExposedString = null;

			if (container != null)
			{
				if (prefix != null)
				{
					if (postfix != null)
					{
						string unused1 = null, unused2 = null;

						StringHelper.SegmentString
							(container, 
							prefix, 
							postfix, 
							ref unused1, 
							ref fullExposedString, 
							ref unused2
							);
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"GetEmbeddedString", 
							"No postfix string provided"
							);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"GetEmbeddedString", 
						"No prefix string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"GetEmbeddedString", 
					"No containing string provided"
					);
			}

			return fullExposedString;
		}

		/// <summary>
		/// Returns a string that is the result of converting the passed in
		/// string with first letter into camel case.  That is, any non-letter
		/// or non-number character in the string is removed, the first character
		/// is upper cased, and all subsequent characters that come after a 
		/// non-letter or non-number is upper cased.  All other letters are
		/// lower cased
		/// </summary>
		/// <param name="s">The string to be transformed</param>
		/// <param name="upperCaseFirstLetter">True if you wish the returned
		/// string to have its first letter be in uppercase, false if you
		/// wish the return string to have its first string be in lower case</param>
		/// <returns>The newly camel cased string based upon the string passed in</returns>
		public static string GetCamelCasedVersionOf (string s, bool upperCaseFirstLetter)
		{
			string result = null;
			
			if (s != null)
			{
				result = "";

				// This flag stays true only until the first letter or digit has been handled. That
				// first character follows upperCaseFirstLetter, whatever came before it.
				bool lastLetterBeforeWasALetter = true;
				bool uppercaseNextLetter = false;

				int size = s.Length;

				for (int i = 0; i < size; i++)
				{
					char c = s [i];

					if ((!char.IsLetter (c)) && (!char.IsNumber (c)))
					{
						// Separators are replaced by '\0' and dropped below, and the next letter
						// or digit is capitalised. Example: "hello_world" gives "HelloWorld" with
						// upperCaseFirstLetter true and "helloWorld" with it false. "XML file"
						// gives "XmlFile" or "xmlFile".
						c = '\0';
						uppercaseNextLetter = true;
					}
					else if (lastLetterBeforeWasALetter)
					{
						// We'll take the first letter if its a letter
						// and lowercase all but the first letter...

						if (upperCaseFirstLetter)
						{
							c = char.ToUpper (c);
						}
						else
						{
							c = char.ToLower (c);
						}

						lastLetterBeforeWasALetter = false;
						uppercaseNextLetter = false;
					}
					else
					{
						// OK, our last letter was a letter and this one is too

						if (uppercaseNextLetter)
						{
							c = char.ToUpper (c);
						}
						else
						{
							c = char.ToLower (c);
						}

						uppercaseNextLetter = false;
					}

					if (c != '\0')
					{
						result += c;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Trims a string of whitespace including carriage returns and line feeds
		/// </summary>
		/// <param name="str">The string to be trimmed</param>
		/// <returns>The trimmed string, or null if the string is null</returns>
		public static string TrimIncludingLineFeeds (string str)
		{
			// Left and right trimming are independent, so their order does not affect the result.
			return StringHelper.TrimRightIncludingLineFeeds 
				(StringHelper.TrimLeftIncludingLineFeeds (str));
		}

		/// <summary>
		/// Trims the right of a string of whitespace including carriage returns, 
		/// tabs, spaces and line feeds
		/// </summary>
		/// <param name="str">The string to be trimmed</param>
		/// <returns>The trimmed string, or null if the string is null</returns>
		public static string TrimRightIncludingLineFeeds (string str)
		{
			string result = str;

			if (str != null)
			{
				bool reachedNonWhiteSpaceOrNull = false;

				do
				{
					if (result.Length > 0)
					{
						char c = str [result.Length - 1];

						if ((c == ' ') ||
							(c == '\t') ||
							(c == '\r') ||
							(c == '\n'))
						{
							if (result.Length > 1)
							{
								result = result.Substring (0, result.Length - 1);
							}
							else
							{
								result = "";
							}
						}
						else
						{
							reachedNonWhiteSpaceOrNull = true;
						}
					}
					else
					{
						reachedNonWhiteSpaceOrNull = true;
					}
				}
				while (!reachedNonWhiteSpaceOrNull);
			}

			return result;
		}

		/// <summary>
		/// Trims the left of a string of whitespace including carriage returns, 
		/// tabs, spaces and line feeds
		/// </summary>
		/// <param name="str">The string to be trimmed</param>
		/// <returns>The trimmed string, or null if the string is null</returns>
		public static string TrimLeftIncludingLineFeeds (string str)
		{
			string result = str;

			if (str != null)
			{
				bool reachedNonWhiteSpaceOrNull = false;

				do
				{
					if (result.Length > 0)
					{
						char c = result [0];

						// Only space, tab, CR and LF are stripped. Other whitespace characters
						// stop the trim.
						if ((c == ' ') ||
							(c == '\t') ||
							(c == '\r') ||
							(c == '\n'))
						{
							if (result.Length > 1)
							{
								result = result.Substring (1);
							}
							else
							{
								result = "";
							}
						}
						else
						{
							reachedNonWhiteSpaceOrNull = true;
						}
					}
					else
					{
						reachedNonWhiteSpaceOrNull = true;
					}
				}
				while (!reachedNonWhiteSpaceOrNull);
			}

			return result;
		}

		/// <summary>
		/// Creates an indented set of commentary in the "C-sharp" syle.  NOTE that if you pass in null
		/// for any string parameter, the result is that the parameter is omitted
		/// </summary>
		/// <param name="indentationString">The string that is used as the indentation, usually this is
		/// a tab</param>
		/// <param name="summaryString">The string holding the summary</param>
		/// <returns>An indented set of commentary in the C-sharp style</returns>
		public static string GetCommentaryString
			(string indentationString, 
			string summaryString
			)
		{
			return GetCommentaryString (indentationString, summaryString, (string)null);
		}

		/// <summary>
		/// Creates an indented set of commentary in the "C-sharp" syle.  NOTE that if you pass in null
		/// for any string parameter, the result is that the parameter is omitted
		/// </summary>
		/// <param name="indentationString">The string that is used as the indentation, usually this is
		/// a tab</param>
		/// <param name="summaryString">The string holding the summary</param>
		/// <param name="returnsString">The string holding the return string</param>
		/// <returns>An indented set of commentary in the C-sharp style</returns>
		public static string GetCommentaryString
			(string indentationString, 
			string summaryString, 
			string returnsString
			)
		{
			return GetCommentaryString (indentationString, summaryString, null, returnsString);
		}

		/// <summary>
		/// Creates an indented set of commentary in the "C-sharp" syle.  NOTE that if you pass in null
		/// for any string or NameValue parameter, the result is that the parameter is omitted
		/// </summary>
		/// <param name="indentationString">The string that is used as the indentation, usually this is
		/// a tab</param>
		/// <param name="summaryString">The string holding the summary</param>
		/// <param name="parameters">The NameValuePairs holding "parameter-name": "parameter-description"</param>
		/// <param name="returnsString">The string holding the return string</param>
		/// <returns>An indented set of commentary in the C-sharp style</returns>
		public static string GetCommentaryString
			(string indentationString, 
			string summaryString, 
			NameValuePair[] parameters, 
			string returnsString
			)
		{
			string result = null;

			// result starts as null, and concatenation treats null as empty. A null
			// indentationString likewise just leaves the indentation out.
			result += indentationString + "/// <summary>" + NL;

			if (!StringHelper.EmptyString (summaryString))
			{
				result += indentationString + "/// " + summaryString + NL;
			}

			result += indentationString + "/// </summary>" + NL;

			if (parameters != null)
			{
				int howMany = parameters.Length;

				for (int i = 0; i < howMany; i++)
				{
					NameValuePair nvp = parameters [i];

					if (nvp != null)
					{
						string paramName = nvp.Name;

						// Pairs with an empty name are skipped without a log. A name with no value
						// still gets an empty param block.
						if (!StringHelper.EmptyString (paramName))
						{
							string paramDescription = null;

							object nvpValue = nvp.Val;

							if (nvpValue != null)
							{
								paramDescription = nvpValue.ToString ();
							}

							result += indentationString + "/// <param name=\"" + paramName + "\">" + NL;

							if (!StringHelper.EmptyString (paramDescription))
							{
								result += indentationString + "/// " + paramDescription + NL;
							}

							result += indentationString + "/// </param>" + NL;
						}
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"GetCommentaryString", 
							"No NameValuePair at " + i
							);
					}
				}
			}

			if (!StringHelper.EmptyString (returnsString))
			{
				result += indentationString + "/// <returns>" + NL;
				result += indentationString + "/// " + returnsString + NL;
				result += indentationString + "/// </returns>" + NL;
			}

			return result;
		}

		/// <summary>
		/// Determines if the string representations of the two passed in objects are the same
		/// </summary>
		/// <param name="string1">The first object to examine</param>
		/// <param name="string2">The second object to examine</param>
		/// <returns>True if the String forms of the two objects are equal, false otherwise</returns>
		public static bool ValuesAreEqual
			(object string1, 
			object string2
			)
		{
			bool result = false;

			if (string1 != null)
			{
				if (string2 != null)
				{
					// Only the ToString forms are compared, so 5 and "5" are equal. One null
					// against a non-null gives false, and two nulls give true.
					result = (string1.ToString ().CompareTo (string2.ToString ()) == 0);
				}
			}
			else
			{
				if (string2 == null)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Cleans up a string so that any \n, \r\n or \r linebreaks become the standard new line
		/// </summary>
		/// <param name="s">The string to be cleaned</param>
		/// <returns>The cleaned string</returns>
		public static string CleanUpNewLines (string s)
		{
			string result = null;

			if (s != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();

				int previousPosition = 0;

				string previousBreak = null;

				while (true)
				{
					int breakPosition = StringHelper.IndexOfNextLineBreak (s, previousPosition, ref previousBreak);

					if (breakPosition >= 0)
					{
						// Every \r, \n, \r\n or \n\r found by IndexOfNextLineBreak becomes one NL.
						// Example: "a\r\nb\rc" becomes "a" + NL + "b" + NL + "c".
						sb.Append (s.Substring (previousPosition, breakPosition - previousPosition) + StringHelper.NL);

						previousPosition = breakPosition + previousBreak.Length;

						// On to the next...
					}
					else
					{
						break;
					}
				}

				// Text after the last break is kept as is, so a trailing break still yields
				// exactly one trailing NL.
				sb.Append (s.Substring (previousPosition));

				result = sb.ToString ();
			}

			return result;
		}

		/// <summary>
		/// Returns the ToString equivalent of the passed in object, or null if
		/// the object is null
		/// </summary>
		/// <param name="obj">The object to be converted</param>
		/// <returns>The string equivalent of the object...</returns>
		public static string GetToStringValue (object obj)
		{
			string result = null;

			if (obj != null)
			{
				result = obj.ToString ();
			}

			return result;
		}

		/// <summary>
		/// Eliminates double (and typically) spaces in a string
		/// </summary>
		/// <param name="s">The string to be analyzed</param>
		/// <returns>The de-doubled version of the string</returns>
		public static string EliminateDuplicateSpacesFrom (string s)
		{
			return EliminateDuplicateSpacesFrom (s, true);
		}

		/// <summary>
		/// Eliminates double (and typically) spaces in a string, optionally converting
		/// tab characters to spaces as well
		/// </summary>
		/// <param name="s">The string to be analyzed</param>
		/// <param name="treatTabsAsSpaces">True of you wish to convert tabs to spaces, false
		/// if you wish to leave tabs alone</param>
		/// <returns>The de-doubled version of the string</returns>
		public static string EliminateDuplicateSpacesFrom (string s, bool treatTabsAsSpaces)
		{
			string result = StringHelper.NewString (s);

			if (result != null)
			{
				if (treatTabsAsSpaces)
				{
					result = result.Replace ("\t", " ");
				}

				// A single Replace pass does not suffice. Replace works on non-overlapping pairs,
				// so four spaces become two after one pass and one after the second.
				while (result.IndexOf ("  ") >= 0)
				{
					result = result.Replace ("  ", " ");
				}
			}

			return result;
		}

		/// <summary>
		/// Gets a string from an array of bytes that were each member of
		/// an ASCII character encoding
		/// </summary>
		/// <param name="bytes">The array of bytes to be converted</param>
		/// <returns>The string built from the array of bytes, or null if the array of bytes was null</returns>
		public static string GetStringFrom (byte[] bytes)
		{
			// result starts as null, and C# string concatenation treats null as empty. So the
			// first += works, and only an input that appends nothing returns null.
			string result = null;

			if (bytes != null)
			{
				int size = bytes.Length;

				for (int i = 0; i < size; i++)
				{
					// Each byte maps directly to the char with the same code, 0 to 255. Bytes
					// above 127 therefore survive here, while FromBytes turns them into '?'. An
					// empty array gives null, since nothing is ever appended.
					char nextChar = (char) bytes [i];

					result += nextChar;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns only numeric based characters from the string passed in
		/// </summary>
		/// <param name="s">The string to be de-garbaged</param>
		/// <returns>The de-garbaged string, or null if there was no string</returns>
		public static string GetNumericCharactersOnlyFrom (string s)
		{
			string result = null;

			if (s != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();

				char[] very_string = s.ToCharArray ();

				if (very_string != null)
				{
					int size = very_string.Length;

					for (int i = 0; i < size; i++)
					{
						char c = very_string [i];

						if (CharHelper.IsNumber (c))
						{
							sb.Append (c);
						}
					}
				}

				// When no character passes IsNumber, an empty string is returned, not null. null
				// is kept for a null input.
				result = sb.ToString ();
			}

			return result;
		}

		/// <summary>
		/// Splits the email address up in place and returns it if
		/// it is valid.  If any of the 'ref' args are non-null then
		/// they'll be set to null first
		/// </summary>
		/// <param name="emailAddress">The email address to be split</param>
		/// <param name="front">A 'ref' string that holds the front</param>
		/// <param name="atPosition">A 'ref' Int32 that holds the at position</param>
		/// <param name="end">A 'ref' string that holds the end of the email</param>
		/// <returns>True if the email can be split, false otherwise...</returns>
		public static bool SplitEMailAddress
			(string emailAddress, 
			ref string front, 
			ref int atPosition, 
			ref string end
			)
		{
			bool result = false;

			// All three ref values are reset before any check. On every failure path the caller
			// gets null, -1 and null, not the old values.
			front = null;
			atPosition = -1;
			end = null;

			if (!StringHelper.EmptyObject (emailAddress))
			{
				int position = emailAddress.IndexOf ("@");

				// The first '@' splits the address, and position must be above 0 so the front is
				// not empty. Anything after it, including more '@' characters, goes to end.
				// Example: "a@b@c" gives front "a" and end "b@c".
				if (position > 0)
				{
					string front1 = emailAddress.Substring (0, position);

					if (!StringHelper.EmptyObject (front1))
					{
						string end1 = emailAddress.Substring (position + 1);

						if (!StringHelper.EmptyObject (end1))
						{
							front = front1;
							atPosition = position;
							end = end1;

							result = true;
						}
						else
						{
							Logs.Dbg.Log
								("StringHelper", 
                                "SplitEMailAddress", 
                                "'" + emailAddress + "' isn't formatted " + 
								"properly for an email address"
								);
						}
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"SplitEMailAddress", 
							"'" + emailAddress + "' isn't formatted " + 
							"properly for an email address"
							);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"SplitEMailAddress", 
						"'" + emailAddress + "' isn't formatted " + 
						"properly for an email address"
						);
				}
			}

			return result;
		}

		/// <summary>
		/// Finds the index of the string to find in the passed in body string
		/// regardless of the case or casings of the two parameters
		/// </summary>
		/// <param name="inString">The string to look in</param>
		/// <param name="stringToFind">The string to look for in the body string</param>
		/// <returns>The index of the string to find in the provided body string, or -1 for
		/// no match or problem</returns>
		public static int CaseInsensitiveIndexOf 
			(string inString, 
			string stringToFind
			)
		{
			return CaseInsensitiveIndexOf (inString, stringToFind, 0);
		}

		/// <summary>
		/// Does a case insensitive comparison of the two strings passed in
		/// </summary>
		/// <param name="string1">The first string</param>
		/// <param name="string2">The second string</param>
		/// <returns>0 if they are the same (minus case), 1 if string1 is greater, -1 if string2 is gerater</returns>
		public static int CaseInsensitiveCompareTo (string string1, string string2)
		{
			// A null against a non-null always gives -1, whichever argument is the null one. Only
			// two nulls give 0.
			int result = -1;

			if ((string1 != null) && (string2 != null))
			{
				string upperCaseString1 = string1.ToUpper ();
				string upperCaseString2 = string2.ToUpper ();

				result = upperCaseString1.CompareTo (upperCaseString2);
			}
			else
			{
				// Two nulls count as equal here, matching SafeCompareTo.
				if (string1 == null && string2 == null)
				{
					result = 0;
				}
			}

			return result;
		}

		/// <summary>
		/// Determines if the beginning of a string matches the passed in string in a case insensitive
		/// way
		/// </summary>
		/// <param name="source">The string to be examined</param>
		/// <param name="beginning">The beginning string to look for</param>
		/// <returns>True if the beginning of the source string matches the beginning 
		/// string, false otherwise</returns>
		public static bool CaseInsensitiveBeginningMatches 
			(string source, 
			string beginning
			)
		{
			bool result = false;

			if (source != null)
			{
				if (beginning != null)
				{
					if (source.Length >= beginning.Length)
					{
						string subString = source.Substring (0, beginning.Length);

						if (CaseInsensitiveCompareTo (subString, beginning) == 0)
						{
							result = true;
						}
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"CaseInsensitiveBeginningMatches", 
						"No beginning string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"CaseInsensitiveBeginningMatches", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Finds the index of the string to find in the passed in body string
		/// regardless of the case or casings of the two parameters
		/// </summary>
		/// <param name="inString">The string to look in</param>
		/// <param name="stringToFind">The string to look for in the body string</param>
		/// <param name="startingPosition">The position to start searching</param>
		/// <returns>The index of the string to find in the provided body string, or -1 for
		/// no match or problem</returns>
		public static int CaseInsensitiveIndexOf 
			(string inString, 
			string stringToFind, 
			int startingPosition
			)
		{
			int result = -1;

			if (inString != null)
			{
				string upperCaseInString = inString.ToUpper ();

				if (stringToFind != null)
				{
					string upperCaseStringToFind = stringToFind.ToUpper ();

					// A startingPosition equal to the length is also refused here and logged. So a
					// search that starts exactly at the end returns -1 with a debug message.
					if (startingPosition < upperCaseInString.Length)
					{
						result = upperCaseInString.IndexOf
							(upperCaseStringToFind, startingPosition
							);
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"CaseInsensitiveIndexOf", 
							"The starting position is larger than the length of the string"
							);

						Logs.Dbg.Indent ();

						Logs.Dbg.Log
							("StringHelper", 
							"CaseInsensitiveIndexOf", 
							"The string: '" + inString + "'"
							);

						Logs.Dbg.Log
							("StringHelper", 
							"CaseInsensitiveIndexOf", 
							"The starting position: " + startingPosition
							);

						Logs.Dbg.UnIndent ();
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"CaseInsensitiveIndexOf", 
						"No string to find was provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"CaseInsensitiveIndexOf", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Makes a case insensitive replacement of the string to look for with another string
		/// in the passed in body of text
		/// </summary>
		/// <param name="inString">The string to be transformed</param>
		/// <param name="stringToLookFor">The string to search for</param>
		/// <param name="replacementString">The string to use as the replacement</param>
		/// <returns>A string that is the same as the original one passed in except that any 
		/// and all instances of the string to look for are replaced with the replacement
		/// string, regardless of case or casing</returns>
		public static string CaseInsensitiveReplace 
			(string inString, 
			string stringToLookFor, 
			string replacementString
			)
		{
			string result = StringHelper.NewString (inString);

			if (inString != null)
			{
				if (stringToLookFor != null)
				{
					if (replacementString != null)
					{
						int startingPosition = 0;
						int previousEndingPosition = 0;
						int charCountSoFar = 0;

						do
						{
							previousEndingPosition = startingPosition;

							startingPosition = StringHelper.CaseInsensitiveIndexOf
								(inString, stringToLookFor, 
								previousEndingPosition
								);

							if (startingPosition >= 0)
							{
								// charCountSoFar is the match position inside result. Earlier
								// replacements may have made result longer or shorter than
								// inString. Example: inString "aXbX", "x" to "yy". The first match
								// at 1 gives "ayybX" and charCountSoFar 3. The second match at 3
								// in inString adds 3 - 2 and lands at 4 in result, giving
								// "ayybyy".
								charCountSoFar += startingPosition - previousEndingPosition;

								// We need to track it into the result since
								// we need to make sure that the currently
								// added replacements so far don't mess up the
								// deltas...

								string front = result.Substring (0, charCountSoFar);
								// Only stringToLookFor.Length characters are cut out of result.
								// This works because a case-insensitive match spans as many
								// characters as the text it was asked to find.
								string end = result.Substring (charCountSoFar + stringToLookFor.Length);

								result = front + replacementString + end;

								// After a match that ends the string, the next search starts at
								// inString.Length. CaseInsensitiveIndexOf then logs and returns
								// -1, which is what ends the loop.
								startingPosition += stringToLookFor.Length;
								charCountSoFar += replacementString.Length;
							}
						}
						while (startingPosition >= 0);
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"CaseInsensitiveReplace", 
							"No replacement string provided"
							);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"CaseInsensitiveReplace", 
						"No string to look for provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"CaseInsensitiveReplace", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Writes the passed in string contents to a file at the path passed in
		/// </summary>
		/// <param name="theStringToWrite">The string to be written</param>
		/// <param name="filePath">The path to the file to be created
		/// to hold the contents</param>
		/// <returns>True if the file was successfully written, false otherwise</returns>
		public static bool WriteStringToFile
			(string theStringToWrite, 
			string filePath
			)
		{
			bool fileWasSuccessfullyWritten = false;

			if (!StringHelper.EmptyObject (filePath))
			{
				Common.Logging.LogWriters.FileLogWriter flw = new Common.Logging.LogWriters.FileLogWriter (filePath);

				string[] lines = StringHelper.LinesFromString (theStringToWrite);

				int countOfLines = lines.Length;

				for (int i = 0; i < countOfLines; i++)
				{
					string line = lines [i];

					// Each line is handed to Write without a line break of its own. The loop stops
					// at the first line Write reports as failed.
					fileWasSuccessfullyWritten = flw.Write (line);

					if (!fileWasSuccessfullyWritten)
					{
						break;
					}
				}

				if (fileWasSuccessfullyWritten)
				{
					flw.Flush ();

					// Success is taken from Close, so a write that went through but failed to
					// close still reports false.
					fileWasSuccessfullyWritten = flw.Close ();
				}
				else
				{
					// After a failed write the writer is aborted rather than flushed and closed.
					flw.Abort ();
				}
			}

			return fileWasSuccessfullyWritten;
		}

		/// <summary>
		/// Returns the position of the first white space in the passed in
		/// string, or -1 if there is no white space
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <returns>The position of the first white space in the passed in string,
		/// or -1 if there is no white space</returns>
		public static int FirstWhiteSpacePositionIn (string source)
		{
			int result = -1;

			if (source != null)
			{
				char[] chars = source.ToCharArray ();

				if (chars != null)
				{
					int count = chars.Length;

					for (int i = 0; i < count; i++)
					{
						char c = chars [i];

						if (CharHelper.IsWhiteSpace (c))
						{
							result = i;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the position of the first non-white space in the passed in
		/// string, or -1 if there is no such character
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <returns>The position of the first non-white space in the passed in string,
		/// or -1 if there is no non-white space</returns>
		public static int FirstNonWhiteSpacePositionIn (string source)
		{
			int result = -1;

			if (source != null)
			{
				char[] chars = source.ToCharArray ();

				if (chars != null)
				{
					int count = chars.Length;

					for (int i = 0; i < count; i++)
					{
						char c = chars [i];

						if (!CharHelper.IsWhiteSpace (c))
						{
							result = i;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the position of the last white space in the passed in
		/// string, or -1 if there is no white space
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <returns>The position of the last white space in the passed in string,
		/// or -1 if there is no white space</returns>
		public static int LastWhiteSpacePositionIn (string source)
		{
			return LastWhiteSpacePositionIn (source, false);
		}

		/// <summary>
		/// Returns the position of the last white space in the passed in
		/// string, or -1 if there is no white space
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <param name="trimEndFirst">Whether to TrimEnd the string first.  Note that the source
		/// string that is passed in is not altered, just the trimmed copy is analyzed</param>
		/// <returns>The position of the last white space in the passed in string,
		/// or -1 if there is no white space</returns>
		public static int LastWhiteSpacePositionIn (string source, bool trimEndFirst)
		{
			int result = -1;

			if (source != null)
			{
				if (trimEndFirst)
				{
					// TrimEnd only shortens the end, so an index found in the trimmed copy is also
					// valid in the original. With the flag set, trailing whitespace is never
					// reported.
					source = source.TrimEnd ();
				}

				char[] chars = source.ToCharArray ();

				if (chars != null)
				{
					int count = chars.Length;

					for (int i = count - 1; i >= 0; i--)
					{
						char c = chars [i];

						if (CharHelper.IsWhiteSpace (c))
						{
							result = i;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the position of the last non-white space in the passed in
		/// string, or -1 if there is no non-white space
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <returns>The position of the last non-white space in the passed in string,
		/// or -1 if there is no white space</returns>
		public static int LastNonWhiteSpacePositionIn (string source)
		{
			return LastNonWhiteSpacePositionIn (source, false);
		}

		/// <summary>
		/// Returns the position of the last non-white space in the passed in
		/// string, or -1 if there is no non-white space
		/// </summary>
		/// <param name="source">The string to be analyzed</param>
		/// <param name="trimEndFirst">Whether to TrimEnd the string first.  Note that the source
		/// string that is passed in is not altered, just the trimmed copy is analyzed</param>
		/// <returns>The position of the last non-white space in the passed in string,
		/// or -1 if there is non-white space</returns>
		public static int LastNonWhiteSpacePositionIn (string source, bool trimEndFirst)
		{
			int result = -1;

			if (source != null)
			{
				if (trimEndFirst)
				{
					source = source.TrimEnd ();
				}

				char[] chars = source.ToCharArray ();

				if (chars != null)
				{
					int count = chars.Length;

					for (int i = count - 1; i >= 0; i--)
					{
						char c = chars [i];

						if (!CharHelper.IsWhiteSpace (c))
						{
							result = i;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Strips a set of source text separated by \r's or \n's or \r\n's of 
		/// comments.  NOTE that whatever is in the comments line before the
		/// comment gets put back in whenever the stored lines re-assembled
		/// </summary>
		/// <param name="source">The string to be comment stripped</param>
		/// <param name="commentMarker">The string that marks 'comment territory', it can
		/// be null</param>
		/// <returns>The source string without the comments</returns>
		public static string StripCommentsFromLines (string source, string commentMarker)
		{
			string result = source;

			if (source != null)
			{
				if (commentMarker != null)
				{
					string[] lines = StringHelper.LinesFromString (source);

					string[] newLines = StringArrayHelper.StripCommentsFromLines (lines, commentMarker);

					result = StringHelper.GetStringFromLines (newLines);
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"StripCommentsFromLines", 
						"No comment marker provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"StripCommentsFromLines", 
					"No source string provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Creates a string from an array of lines by putting Environmental new lines
		/// in between each line and at the end
		/// </summary>
		/// <param name="lines">The array of lines</param>
		/// <returns>A new string that is lines as defined by the array with NL characters</returns>
		public static string GetStringFromLines (string[] lines)
		{
			string result = null;

			if (!StringHelper.EmptyArray (lines))
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();

				int count = lines.Length;

				for (int i = 0; i < count; i++)
				{
					sb.Append (lines [i]);
					// NL follows every line, including the last. A string split by LinesFromString
					// and rebuilt here gains a trailing NL. If it already ended with a break, it
					// gains an extra empty line.
					sb.Append (StringHelper.NL);
				}

				result = sb.ToString ();
			}

			return result;
		}

		/// <summary>
		/// Returns a string as defined by the source passed in in which every line is prefixed
		/// with the string commentBeginning passed in.  Lines are determined by being separated
		/// by either \r, or \n, or \r\n
		/// </summary>
		/// <param name="source">The string to be copied with new prefixes</param>
		/// <param name="prefix">The string to add to the front of each line</param>
		/// <returns>A string formed by the source with the prefix added to each line</returns>
		public static string PrefixLinesWith (string source, string prefix)
		{
			string result = null;

			if (source != null)
			{
				string[] lines = StringHelper.LinesFromString (source);

				lines = StringArrayHelper.PrefixLinesWith (lines, prefix);

				result = GetStringFromLines (lines);
			}

			return result;
		}

		/// <summary>
		/// Returns a string as defined by the source passed in in which every line is suffixed
		/// with the string suffix passed in.  Lines are determined by being separated
		/// by either \r, or \n, or \r\n
		/// </summary>
		/// <param name="source">The string to be copied with new suffixes</param>
		/// <param name="suffix">The string to add to the end of each line</param>
		/// <returns>A string formed by the source with the suffix added to each line</returns>
		public static string AddSuffixesTo(string source, string suffix)
		{
			string result = null;

			if (source != null)
			{
				string[] lines = StringHelper.LinesFromString(source);

				lines = StringArrayHelper.AddSuffixesTo(lines, suffix);

				result = GetStringFromLines(lines);
			}

			return result;
		}

		/// <summary>
		/// Finds the index of the delimited string in the source passed in.
		/// This method takes into account case insensitive matching.
		/// </summary>
		/// <param name="source">The source to be analyzed</param>
		/// <param name="delimiter">The delimiting string to look for</param>
		/// <param name="caseInSensitive">True if the search is to be done
		/// in a case insensitive way</param>
		/// <returns>The position of the first instance of the delimiting string
		/// found inside the source, or -1 if there was no match or problem</returns>
		public static int IndexOf 
			(string source, string delimiter, bool caseInSensitive)
		{
			return IndexOf (source, delimiter, 0, caseInSensitive);
		}

		/// <summary>
		/// Finds the index of the delimited string in the source passed in.
		/// This method takes into account case insensitive matching.
		/// </summary>
		/// <param name="source">The source to be analyzed</param>
		/// <param name="delimiter">The delimiting string to look for</param>
		/// <param name="startingAt">The position to start in the source</param>
		/// <param name="caseInSensitive">True if the search is to be done
		/// in a case insensitive way</param>
		/// <returns>The position of the first instance of the delimiting string
		/// found inside the source, or -1 if there was no match or problem</returns>
		public static int IndexOf 
			(string source, string delimiter, int startingAt, bool caseInSensitive)
		{
			int position = -1;

			if (!StringHelper.EmptyObject (source))
			{
				if (!StringHelper.EmptyObject (delimiter))
				{
					if (caseInSensitive)
					{
						position = StringHelper.CaseInsensitiveIndexOf 
							(source, delimiter, startingAt);
					}
					else
					{
						position = source.IndexOf (delimiter, startingAt);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"IndexOf", 
						"No delimiter string provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"IndexOf", 
					"No source string provided"
					);
			}

			return position;
		}

		/// <summary>
		/// Gets the substring that comes after the passed in delimiter in the
		/// passed in string.  If the delimiter isn't found, null is returned
		/// </summary>
		/// <param name="s">The string to be examined</param>
		/// <param name="delimiter">The delimiting phrase</param>
		/// <returns>The substring that comes after the delimiter in the passed
		/// in string, or null if the delimiter wasn't found</returns>
		public static string CaseInsensitiveSubStringAfter 
			(string s, 
			string delimiter
			)
		{
			string result = null;

			if (s != null && delimiter != null)
			{
				int thePosition = StringHelper.CaseInsensitiveIndexOf (s, delimiter);

				if (thePosition >= 0)
				{
					// NOTE: The logic is: Sum the length of the 
					// delimiter to the start position to get to
					// the position AFTER the end of the delimiter
					// then get the substring from there...

					result = s.Substring (thePosition + delimiter.Length);
				}
			}

			return result;
		}

		/// <summary>
		/// Trims the whitespace of the end (and ending) and beginning (and the beginning) of the string passed in.  If
		/// the string is null the result is null
		/// </summary>
		/// <param name="source">The source string</param>
		/// <returns>The trimmed string, or null</returns>
		public static string SafeTrim (string source)
		{
			string result = null;

			// Any input rejected by EmptyObject gives null, rather than the input itself.
			if (!StringHelper.EmptyObject (source))
			{
				result = source.Trim ();
			}

			return result;
		}

		/// <summary>
		/// Trims the whitespace of the beginning of the string passed in.  If
		/// the string is null the result is null
		/// </summary>
		/// <param name="source">The source string</param>
		/// <returns>The trimmed string, or null</returns>
		public static string SafeTrimStart (string source)
		{
			string result = null;

			if (!StringHelper.EmptyObject (source))
			{
				result = source.TrimStart ();
			}

			return result;
		}

		/// <summary>
		/// Trims the whitespace of the end of the string passed in.  If
		/// the string is null the result is null
		/// </summary>
		/// <param name="source">The source string</param>
		/// <returns>The trimmed string, or null</returns>
		public static string SafeTrimEnd (string source)
		{
			string result = null;

			if (!StringHelper.EmptyObject (source))
			{
				result = source.TrimEnd ();
			}

			return result;
		}

		/// <summary>
		/// Finds the first non-empty line of a multi-line string
		/// </summary>
		/// <param name="s">The multi-line string to be analyzed</param>
		/// <returns>The first non-empty line of a multi-line string</returns>
		public string FirstNonEmptyLineIn (string s)
		{
			string result = null;

			string[] lines = StringHelper.LinesFromString (s);

			if (lines != null)
			{
				int count = lines.Length;

				for (int i = 0; i < count; i++)
				{
					string line = lines [i];

					if (!StringHelper.EmptyObject (line))
					{
						result = line;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Removes a set of lines starting with a phrase
		/// </summary>
		/// <param name="source">A multi-line string</param>
		/// <param name="beginningPhrase">The phrase that signifies that the line
		/// should be removed</param>
		/// <returns>The string minus the lines starting with the phase in question</returns>
		public static string RemoveLinesBeginningWith 
			(string source, string beginningPhrase)
		{
			string result = null;

			if (beginningPhrase != null)
			{
				string[] lines = StringHelper.LinesFromString (source);

				lines = StringArrayHelper.RemoveLinesBeginningWith (lines, beginningPhrase);

				result = GetStringFromLines (lines);
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"RemoveLinesBeginningWith", 
					"No beginning phrase provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Trims all lines found at the termination of a test phrase
		/// </summary>
		/// <param name="source">A multi-line string</param>
		/// <param name="atPhrase">The phrase that terminates the string</param>
		/// <returns>The string minus the lines ending with the phrase in question</returns>
		public static string TrimLinesAt 
			(string source, 
			string atPhrase
			)
		{
			string result = null;

			if (atPhrase != null)
			{
				string[] lines = StringHelper.LinesFromString (source);

				lines = StringArrayHelper.TrimLinesAt (lines, atPhrase);

				result = GetStringFromLines (lines);
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"TrimLinesAt", 
					"No at phrase provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns a copy of the string you send in minus any segments
		/// that are found to be between matching beginning and ending
		/// markers
		/// </summary>
		/// <param name="source">The source string</param>
		/// <param name="beginningMarker">The beginning marker of the blocks to be removed</param>
		/// <param name="endingMarker">The ending marker of the blocks to be removed</param>
		/// <returns>The remaining part of the string</returns>
		public static string RemoveSegmentsMarkedBy 
			(string source, 
			string beginningMarker, 
			string endingMarker
			)
		{
			string result = null;

			if (source != null)
			{
				if (beginningMarker != null)
				{
					int beginningMarkerSize = beginningMarker.Length;

					if (endingMarker != null)
					{
						int endingMarkerSize = endingMarker.Length;

						System.Text.StringBuilder sb = new System.Text.StringBuilder ();

						int searchStartingPosition = 0;

						int resultStartingPosition = 0;

						do
						{
							searchStartingPosition = source.IndexOf (beginningMarker, searchStartingPosition);

							if (searchStartingPosition >= 0)
							{
								// Segments do not nest. The first ending marker after a beginning
								// marker closes it. Example: "a[b[c]d]e" with "[" and "]" gives
								// "ad]e".
								int tempEndingPosition = source.IndexOf (endingMarker, searchStartingPosition + beginningMarkerSize);

								if (tempEndingPosition >= 0)
								{
									// We've got a valid beginning and ending segment
									// marker situation, so append the prefix from our last movement
									// to this one and set up to take it from here...

									string tempResult = source.Substring (resultStartingPosition, searchStartingPosition - resultStartingPosition);

									sb.Append (tempResult);

									// Scanning resumes after the ending marker, so text between
									// two segments is kept. Example: "a[b]c[d]e" gives "ace".
									resultStartingPosition = (tempEndingPosition + endingMarkerSize);
									searchStartingPosition = resultStartingPosition;
								}
								else
								{
									// There's no ending marker, we're done...

									sb.Append (source.Substring (resultStartingPosition));
									// A beginning marker with no ending marker after it is kept,
									// together with everything that follows. Example: "a[b]c[d"
									// gives "ac[d".
									searchStartingPosition = -1;
								}
							}
							else
							{
								// There's no more beginning marker, keep the rest...

								sb.Append (source.Substring (resultStartingPosition));
							}
						}
						while (searchStartingPosition >= 0);

						result = sb.ToString ();
					}
					else
					{
						Logs.Dbg.Log
							("StringHelper", 
							"RemoveSegmentsMarkedBy", 
							"No ending marker provided"
							);
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"RemoveSegmentsMarkedBy", 
						"No beginning marker provided"
						);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns a copy of the string passed in with all space, carriage
		/// return and line feed characters reduced to single spaces.  Note that
		/// there must be at least one space between non white-space sequences
		/// in the new string
		/// </summary>
		/// <param name="s">The string to be copied</param>
		/// <returns>A string with all sorts of whitespaces combined
		/// to single spaces</returns>
		public static string FlattenWhiteSpaceIn (string s)
		{
			string result = null;

			if (s != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();

				bool lastCharWasWhiteSpace = false;

				bool lastCharWasCarraigeReturn = false;

				char[] chars = s.ToCharArray ();

				foreach (char c in chars)
				{
					// A run of consecutive \r and \n characters collapses into a single NL, so
					// blank lines disappear. Example: "a\r\n\r\nb" becomes "a" + NL + "b".
					if (c == '\r' || c == '\n')
					{
						if (!lastCharWasCarraigeReturn)
						{
							if (lastCharWasWhiteSpace)
							{
								// The space just appended for a whitespace run is taken back, so
								// no line in the output ends with a space.
								sb.Remove (sb.Length - 1, 1);
							}

							sb.Append (StringHelper.NL);
						}

						lastCharWasWhiteSpace = true;
						lastCharWasCarraigeReturn = true;
					}
					else if (CharHelper.IsWhiteSpace (c))
					{
						// lastCharWasWhiteSpace is also set after a line break. Spaces and tabs
						// that open the next line are therefore dropped rather than turned into a
						// single space.
						if (!lastCharWasWhiteSpace)
						{
							sb.Append (' ');
						}

						lastCharWasWhiteSpace = true;
						lastCharWasCarraigeReturn = false;
					}
					else
					{
						lastCharWasWhiteSpace = false;
						lastCharWasCarraigeReturn = false;

						sb.Append (c);
					}
				}

				result = sb.ToString ();
			}

			return result;
		}

		/// <summary>
		/// Builds "C-sharpable" source code out of the passed in string
		/// </summary>
		/// <param name="s">The string to be converted to C-sharp source</param>
		/// <returns>A set of C-sharp source code that si created out of the string passed in</returns>
		public static string ConvertToCode (string s)
		{
			string result = null;

			string[] lines = StringHelper.LinesFromString (s);

			if (lines != null)
			{
				// The generated statements use three tabs, matching METHOD_LINE_TABS. They refer
				// to NL, so the code that receives them must define NL.
				result += "\t\t\tString result = null;" + StringHelper.NL;

				result += StringHelper.NL;

				int totalCount = lines.Length;

				for (int i = 0; i < totalCount; i++)
				{
					string line = lines [i];

					if (line != null)
					{
						// Only double quotes are escaped before a line is wrapped as a literal in
						// the generated statement. Example: say "x" becomes result += "say \"x\""
						// + NL;.
						line = line.Replace ("\"", "\\\"");

						result += "\t\t\tresult += \"" + line + "\" + NL;" + StringHelper.NL;
					}
					else
					{
						result += "\t\t\tresult += NL;" + StringHelper.NL;
					}
				}

				result += StringHelper.NL;

				result += "\t\t\treturn result;" + StringHelper.NL;
			}

			return result;
		}

		/// <summary>
		/// Finds the index of the next line break
		/// </summary>
		/// <param name="s">The string to be analyzed</param>
		/// <param name="startingPosition">The position to start the search in source string</param>
		/// <returns>The index of the line break, or -1 if there wasn't one, or if there was a problem</returns>
		public static int IndexOfNextLineBreak 
			(string s, 
			int startingPosition
			)
		{
			string stringHolder = null;

			return StringHelper.IndexOfNextLineBreak 
				(s, 
				startingPosition, 
				ref stringHolder
				);
		}

		/// <summary>
		/// Finds the index of the next line break
		/// </summary>
		/// <param name="s">The string to be analyzed</param>
		/// <param name="startingPosition">The position to start the search in source string</param>
		/// <param name="lineBreak">The 'ref' string to hold the line break, (\r or \n or \r\n)</param>
		/// <returns>The index of the line break, or -1 if there wasn't one, or if there was a problem</returns>
		public static int IndexOfNextLineBreak 
			(string s, 
			int startingPosition, 
			ref string lineBreak
			)
		{
			int position = -1;

			lineBreak = null;

			if (s != null)
			{
				int size = s.Length;

				// A startingPosition past the end skips the loop and reports no break, and a
				// negative one fails on the first index.
				for (int i = startingPosition; i < size; i++)
				{
					char c = s [i];

					if (c == '\r')
					{
						position = i;

						lineBreak += c;

						if (i < (size - 1) && s [i + 1] == '\n')
						{
							lineBreak += '\n';
						}

						break;
					}
					else if (c == '\n')
					{
						position = i;
						lineBreak += c;

						// "\n\r" is treated as a single two-character break, just like "\r\n". So
						// "a\n\rb" is two lines, not three.
						if (i < (size - 1) && s [i + 1] == '\r')
						{
							lineBreak += '\r';
						}

						break;
					}
				}
			}

			return position;
		}

		/// <summary>
		/// Gets all the phrases delimited by the beginning and ending
		/// indicators, expressed as case insensitive or not
		/// </summary>
		/// <param name="source">The string to analyzed</param>
		/// <param name="phraseBeginning">The beginning phrase</param>
		/// <param name="caseInSensitiveBeginning">True if in the search for the 
		/// beginning phrase we wish to be case insensitive, false otherwise</param>
		/// <param name="phraseEnding">The ending delimiter phrase</param>
		/// <param name="caseInSensitiveEnding">True if the search for the ending phrase
		/// is to be case insensitive</param>
		/// <returns>An array of phrases that are found in the source</returns>
		public static string[] GetPhrases 
			(string source, 
			string phraseBeginning, 
			bool caseInSensitiveBeginning, 
			string phraseEnding, 
			bool caseInSensitiveEnding
			)
		{
			return StringHelper.GetPhrases 
				(source,
				0, 
				phraseBeginning, 
				caseInSensitiveBeginning, 
				phraseEnding, 
				caseInSensitiveEnding
				);
		}

		/// <summary>
		/// Gets all the phrases delimited by the beginning and ending
		/// indicators, expressed as case insensitive or not
		/// </summary>
		/// <param name="source">The string to analyzed</param>
		/// <param name="startingPositionToLook">The starting position to look for the phrase</param>
		/// <param name="phraseBeginning">The beginning phrase</param>
		/// <param name="caseInSensitiveBeginning">True if in the search for the 
		/// beginning phrase we wish to be case insensitive, false otherwise</param>
		/// <param name="phraseEnding">The ending delimiter phrase</param>
		/// <param name="caseInSensitiveEnding">True if the search for the ending phrase
		/// is to be case insensitive</param>
		/// <returns>An array of phrases that are found in the source</returns>
		public static string[] GetPhrases 
			(string source, 
			int startingPositionToLook, 
			string phraseBeginning, 
			bool caseInSensitiveBeginning, 
			string phraseEnding, 
			bool caseInSensitiveEnding
			)
		{
			string[] result = null;

			int searchPosition = startingPositionToLook;

			do
			{
				string nextPhrase = StringHelper.GetNextPhrase 
					(source, 
					searchPosition, 
					phraseBeginning, 
					caseInSensitiveBeginning, 
					phraseEnding, 
					caseInSensitiveEnding, 
					out searchPosition
					);

				// A missing phrase ends the loop. When no phrase is found at all, result stays
				// null rather than an empty array.
				if (nextPhrase == null)
				{
					break;
				}

				result = StringArrayHelper.Append (result, nextPhrase);
			}
			while (true);

			return result;
		}

		/// <summary>
		/// Gets the next phrase delimited by the beginning and ending
		/// indicators, expressed as case insensitive or not
		/// </summary>
		/// <param name="source">The string to analyzed</param>
		/// <param name="startingPositionToLook">The starting position to look for the phrase</param>
		/// <param name="phraseBeginning">The beginning phrase</param>
		/// <param name="caseInSensitiveBeginning">True if in the search for the 
		/// beginning phrase we wish to be case insensitive, false otherwise</param>
		/// <param name="phraseEnding">The ending delimiter phrase</param>
		/// <param name="caseInSensitiveEnding">True if the search for the ending phrase
		/// is to be case insensitive</param>
		/// <param name="nextPositionToLook">The 'out' variable holding the next starting position</param>
		/// <returns>The next phrase that is found in the source, or null if there 
		/// is no more phrase</returns>
		public static string GetNextPhrase 
			(string source, 
			int startingPositionToLook, 
			string phraseBeginning, 
			bool caseInSensitiveBeginning, 
			string phraseEnding, 
			bool caseInSensitiveEnding,
			out int nextPositionToLook
			)
		{
			string result = null;

			nextPositionToLook = -1;

			// This guard is what lets GetPhrases stop after a phrase that ends the string. The
			// next start then equals source.Length, and null comes back here.
			if (source != null && source.Length > startingPositionToLook)
			{
				int phraseBeginningPosition = StringHelper.IndexOf 
					(source, 
					phraseBeginning, 
					startingPositionToLook,
					caseInSensitiveBeginning
					);

				if (phraseBeginningPosition >= 0)
				{
					int phraseBeginningEndingPosition = phraseBeginningPosition + phraseBeginning.Length;

					// The ending marker is searched for only after the whole beginning marker, so
					// the two never overlap.
					int phraseEndingPosition = StringHelper.IndexOf 
						(source, 
						phraseEnding, 
						phraseBeginningPosition + phraseBeginning.Length,
						caseInSensitiveEnding
						);

					if (phraseEndingPosition >= 0)
					{
						// The phrase excludes both markers, and nextPositionToLook is set past the
						// ending marker. Example: "<a><b>" with "<" and ">" gives "a" and then
						// "b".
						result = source.Substring (phraseBeginningEndingPosition, phraseEndingPosition - phraseBeginningEndingPosition);

						// Note that there's another part of the phrase ending there...

						nextPositionToLook = phraseEndingPosition + phraseEnding.Length;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the next phrase delimited by the beginning and ending
		/// indicators, expressed as case insensitive or not
		/// </summary>
		/// <param name="source">The string to analyzed</param>
		/// <param name="startingPositionToLook">The starting position to look for the phrase</param>
		/// <param name="phraseBeginning">The beginning phrase</param>
		/// <param name="caseInSensitiveBeginning">True if in the search for the 
		/// beginning phrase we wish to be case insensitive, false otherwise</param>
		/// <param name="phraseEnding">The ending delimiter phrase</param>
		/// <param name="caseInSensitiveEnding">True if the search for the ending phrase
		/// is to be case insensitive</param>
		/// <returns>The next phrase that is found in the source, or null if there 
		/// is no more phrase</returns>
		public static string GetNextPhrase 
			(string source, 
			int startingPositionToLook, 
			string phraseBeginning, 
			bool caseInSensitiveBeginning, 
			string phraseEnding, 
			bool caseInSensitiveEnding
			)
		{
			int nextPositionToLook = -1;

			return StringHelper.GetNextPhrase 
				(source, 
				startingPositionToLook, 
				phraseBeginning, 
				caseInSensitiveBeginning, 
				phraseEnding, 
				caseInSensitiveEnding, 
				out nextPositionToLook
				);
		}

		/// <summary>
		/// Gets the next phrase delimited by the beginning and ending
		/// indicators, expressed as case insensitive or not
		/// </summary>
		/// <param name="source">The string to analyzed</param>
		/// <param name="phraseBeginning">The beginning phrase</param>
		/// <param name="caseInSensitiveBeginning">True if in the search for the 
		/// beginning phrase we wish to be case insensitive, false otherwise</param>
		/// <param name="phraseEnding">The ending delimiter phrase</param>
		/// <param name="caseInSensitiveEnding">True if the search for the ending phrase
		/// is to be case insensitive</param>
		/// <returns>The next phrase that is found in the source, or null if there 
		/// is no more phrase</returns>
		public static string GetFirstPhrase 
			(string source, 
			string phraseBeginning, 
			bool caseInSensitiveBeginning, 
			string phraseEnding, 
			bool caseInSensitiveEnding
			)
		{
			return StringHelper.GetNextPhrase 
				(source, 
				0,
				phraseBeginning, 
				caseInSensitiveBeginning, 
				phraseEnding, 
				caseInSensitiveEnding
				);
		}

		/// <summary>
		/// Splits a string from the passed in delimiter into an array of its bits
		/// ignoring any white space, terminates with a delimiter if ignoreTrailing
		/// equals false, then produces a trailing empty string
		/// </summary>
		/// <param name="source">The string to be split</param>
		/// <param name="delimiter">The string to split on</param>
		/// <returns>An array of split strings</returns>
		public static string[] Split 
			(string source, 
			string delimiter
			)
		{
			// This overload always matches the delimiter case-insensitively and drops one trailing
			// delimiter. The literal true is passed on as ignoreTrailingSeparator, and the next
			// overload then passes true again as caseInSensitiveDelimiter.
			return StringHelper.Split (source, delimiter, true);
		}

		/// <summary>
		/// Splits a string from the separator character into an array of its bits
		/// </summary>
		/// <param name="stringToSplit">The string to be split</param>
		/// <param name="separator">The string to split on</param>
		/// <param name="ignoreTrailingSeparator">True if you wish to proceed along 
		/// without adding more elements after the last separator is reached, false
		/// if you wish to add another blank space after the last separator is reached.
		/// Typically this is true</param>
		/// <returns>The components from the split string</returns>
		public static string[] Split 
			(string stringToSplit, 
			string separator,
			bool ignoreTrailingSeparator
			)
		{
			// The literal true here is caseInSensitiveDelimiter, so this overload also never
			// matches case-sensitively.
			return Split (stringToSplit, separator, true, ignoreTrailingSeparator);
		}

		/// <summary>
		/// Splits a string from the separator character into an array of its bits
		/// </summary>
		/// <param name="source">The string to be split</param>
		/// <param name="delimiter">The string to split on</param>
		/// <param name="caseInSensitiveDelimiter">True if the string is to be split on a case insensitive
		/// basis</param>
		/// <param name="ignoreTrailingSeparator">True if you wish to proceed along 
		/// without adding more elements after the last separator is reached, false
		/// if you wish to add another blank space after the last separator is reached.
		/// Typically this is true</param>
		/// <returns>The split strings, or an empty array if there is a problem</returns>
		public static string[] Split 
			(string source, 
			string delimiter, 
			bool caseInSensitiveDelimiter, 
			bool ignoreTrailingSeparator
			)
		{
			return StringHelper.Split 
				(source,
				0, 
				delimiter, 
				caseInSensitiveDelimiter, 
				ignoreTrailingSeparator
				);
		}

		/// <summary>
		/// Returns an array of strings as their bits split by the delimiter string in the
		/// source string that are found by looking at the set of characters starting at a given position 
		/// in the source string
		/// </summary>
		/// <param name="source">The string to be split</param>
		/// <param name="startingPositionToLook">The position to start splitting on</param>
		/// <param name="delimiter">The string to split on</param>
		/// <param name="caseInSensitiveDelimiter">True if the string is to be split on a case insensitive
		/// basis</param>
		/// <param name="ignoreTrailingSeparator">True if you wish to proceed along 
		/// without adding more elements after the last separator is reached, false
		/// if you wish to add another blank space after the last separator is reached.
		/// Typically this is true</param>
		/// <returns>The split strings, or an empty array if there is a problem</returns>
		public static string[] Split 
			(string source, 
			int startingPositionToLook, 
			string delimiter, 
			bool caseInSensitiveDelimiter, 
			bool ignoreTrailingSeparator
			)
		{
			string[] result = null;

			if (source != null)
			{
				if (delimiter != null)
				{
					int separatorLength = delimiter.Length;

					bool trailingSeparatorIgnored = false;
					
					if (ignoreTrailingSeparator && StringHelper.EndingMatches (source, delimiter))
					{
						// Only one trailing delimiter is removed. "a,," becomes "a,", which still
						// splits into "a" and "".
						source = source.Substring (0, source.Length - separatorLength);
						trailingSeparatorIgnored = true;
					}

					int startPosition = -1;
					int tempStartPosition = startingPositionToLook;

					do
					{
						string val = null;

						startPosition = StringHelper.IndexOf 
							(source, 
							delimiter, 
							tempStartPosition, 
							caseInSensitiveDelimiter
							);

						if (startPosition >= 0)
						{
							val = source.Substring (tempStartPosition, startPosition - tempStartPosition);

							// Note that we have skipped the delimiter in the search position...

							tempStartPosition = startPosition + delimiter.Length;
						}
						else
						{
							// When no delimiter remains, whatever is left becomes the last
							// element. If the input ended with a delimiter, that leftover is "".
							// Example: "a,b," with ignoreTrailingSeparator false gives "a", "b",
							// "".
							val = source.Substring (tempStartPosition, source.Length - tempStartPosition);
						}

						// An element is appended on every pass, so even an input with no delimiter
						// yields a one-element array.
						result = StringArrayHelper.Append (result, val);
					}
					while (startPosition >= 0 && startPosition < source.Length);
						// We hereby check if the starting position of the next 
						// token is >= than the string size because this implies that
						// the delimiter was at the end of the string so we need to 
						// produce an empty string

					if (trailingSeparatorIgnored && !ignoreTrailingSeparator)
					{
						result = StringArrayHelper.Append (result, "");
					}
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"Split", 
						"No delimiter provided"
						);
				}
			}

			return result;
		}

		/// <summary>
		/// Determines if two strings are equal if their objects are null
		/// </summary>
		/// <param name="string1">The first string in the comparison</param>
		/// <param name="string2">The second string in the comparison</param>
		/// <returns>True if they are the same, false otherwise</returns>
		public static bool SafeCompareTo 
			(string string1, 
			string string2
			)
		{
			bool result = false;

			if (string1 != null)
			{
				if (string1.CompareTo (string2) == 0)
				{
					result = true;
				}
			}
			else
			{
				if (string2 == null)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Determines if two strings are equal in value without regard to case
		/// </summary>
		/// <param name="string1">The first string in the comparison</param>
		/// <param name="string2">The second string in the comparison</param>
		/// <returns>True if the two strings are case insensitively equal in value</returns>
		public static bool CaseInsensitiveSafeCompareTo 
			(string string1, 
			string string2
			)
		{
			bool result = false;

			if (string1 != null)
			{
				if (string2 != null)
				{
					string s1 = string1.ToUpper ();
					string s2 = string2.ToUpper ();

					if (s1.CompareTo (s2) == 0)
					{
						result = true;
					}
				}
			}
			else
			{
				if (string2 == null)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an array of bytes from a string
		/// </summary>
		/// <param name="s">The string to be converted</param>
		/// <returns>An array of bytes, or null if there was no string</returns>
		public static byte[] ToBytes (string s)
		{
			byte[] bytes = null;

			if (s != null)
			{
				// ASCIIEncoding converts Unicode characters into single
				// question mark characters.  Remember that ASCII is 0-127
				// in decimal...
		
				System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding ();
				bytes = asciiEncoding.GetBytes (s);
			}

			return bytes;
		}

		/// <summary>
		/// Returns a string from an array of bytes
		/// </summary>
		/// <param name="bytes">The string to be converted</param>
		/// <returns>A string built from them</returns>
		public static string FromBytes (byte[] bytes)
		{
			string s = null;

			if (bytes != null)
			{
				// ASCIIEncoding converts Unicode characters into single
				// question mark characters.  Remember that ASCII is 0-127
				// in decimal...

				System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding ();
				s = asciiEncoding.GetString (bytes);
			}

			return s;
		}

		/// <summary>
		/// Returns the width of text given a graphics context and a font
		/// </summary>
		/// <param name="g">The graphics context in which to measure the text</param>
		/// <param name="font">The font in which the text will be shown</param>
		/// <param name="text">The text to be measured</param>
		/// <returns>The integer length of the text</returns>
		public static int Width 
			(System.Drawing.Graphics g, 
			System.Drawing.Font font, 
			string text
			)
		{
			int result = 0;

			if (g != null)
			{
				if (font != null)
				{
					// The cast truncates MeasureString's float toward zero, so a width of 12.9
					// becomes 12.
					result = (int) g.MeasureString (text, font).Width;
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"Width", 
						"No font provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"Width", 
					"No graphics context provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns the height of text given a graphics context and a font
		/// </summary>
		/// <param name="g">The graphics context in which to measure the text</param>
		/// <param name="font">The font in which the text will be shown</param>
		/// <param name="text">The text to be measured</param>
		/// <returns>The integer height of the text</returns>
		public static int Height 
			(System.Drawing.Graphics g, 
			System.Drawing.Font font, 
			string text
			)
		{
			int result = 0;

			if (g != null)
			{
				if (font != null)
				{
					result = (int) g.MeasureString (text, font).Height;
				}
				else
				{
					Logs.Dbg.Log
						("StringHelper", 
						"Height", 
						"No font provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log
					("StringHelper", 
					"Height", 
					"No graphics context provided"
					);
			}

			return result;
		}

		/// <summary>
		/// Returns a new string which is the same as the original one but with any 'invisible'
		/// ASCII characters removed
		/// </summary>
		/// <param name="s">The string to be cleaned</param>
		/// <returns>A new string that is the same as the origin minus the invisible ASCII characters</returns>
		public static string GetOnlyDisplayableCharactersFrom (string s)
		{
			// Only \r and \n are removed; tabs and other control characters stay. Input made only
			// of line breaks, or an empty string, gives null rather than "".
			string result = null;

			if (s != null)
			{
				foreach (char c in s)
				{
					switch (c)
					{
						case '\n' :
						{
							break;
						}

						case '\r' :
						{
							break;
						}

						default :
						{
							result += c;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Determines if the passed in string can be parsed into a form
		/// without a "." or "#" in it as in to an int
		/// </summary>
		/// <param name="s">The string to be tested for 'int-ness'</param>
		/// <returns>True if the passed in string can be rendered into an int, false otherwise</returns>
		public static bool IsNumeric (string s)
		{
			bool result = false;

			if (!StringHelper.EmptyObject (s))
			{
				result = true;

				int howMany = s.Length;

				for (int i = 0; i < howMany; i++)
				{
					char c = s [i];

					// Every character must pass IsNumber, so a sign or a period makes the string
					// non-numeric. Examples: "-5" and "1.0" both give false.
					if (!CharHelper.IsNumber (c))
					{
						result = false;
						break;
					}
				}
			}

			return result;
		}
	}
}

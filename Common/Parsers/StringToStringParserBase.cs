/*
 * Reduces the string array from ParseStringToStrings to one string: the first element, or null
 * when the array is null or empty, with a debug log entry when more than one string comes back.
 */
#region Using

using Common.Logging;

#endregion

namespace Common.Parsers
{
	/// <summary>
	/// Base parser that reduces the parsed strings to a single string
	/// </summary>
	public abstract class StringToStringParserBase : StringToStringsParserBase, IStringToStringParser
	{
		protected StringToStringParserBase() : base()
		{
		}

		#region IStringToStringParser members

		public virtual string ParseStringToString(string source)
		{
			string resultingString = null;
			string[] resultingStrings = ParseStringToStrings(source);
			if (resultingStrings != null)
			{
				int numResults = resultingStrings.Length;
                Logs.Dbg.Log(numResults > 1, this, "ParseStringToString", "More than one string was returned, is there an error in your parser code?");
				if (numResults > 0)
				{
					// Any results after index 0 are dropped.
					resultingString = resultingStrings[0];
				}
			}
			return resultingString;
		}

		#endregion
	}
}

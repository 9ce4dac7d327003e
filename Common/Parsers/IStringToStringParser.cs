using Common.Collections;

namespace Common.Parsers
{
	/// <summary>
	/// Provides an interface for a parser that is known to be able to take a string in an arbitrary format
	/// and return the string with all strings that could be parsed parsed.
	/// </summary>
	public interface IStringToStringParser
	{
		/// <summary>
		/// parse the string provided into a string, specifically parsing out the parseable areas, and reconstructing
		/// the source where the parse values come out above all else.  This may become a deep search -
		/// recursive or not, depending upon the parser being used for this purpose.
		/// </summary>
		/// <param name="source">the source to parse</param>
		/// <returns>the string source after its been parsed</returns>
		string ParseStringToString(string source);
	}
}

namespace Common.Parsers
{
	/// <summary>
	/// Provides an interface for a parser that is known to be able to take a string in an arbitrary format and return an array of strings that may
	/// have been parsed from the original string given.
	/// </summary>
    public interface IStringToStringsParser : IStringParser, IParser
	{
		/// <summary>
		/// parse the string provided into an array of strings, specifically parsing out the parseable segments within that instance
		/// into a method/property area in which we will be able to break apart other types from this string.
		/// </summary>
		/// <param name="source">the source to parse</param>
		/// <returns>an array of individually parsed strings found within the source string given</returns>
		string[] ParseStringToStrings(string source);
 	}
}

using System;

using Common.Collections;

namespace Common.Parsers
{
	/// <summary>
	/// An IStringParser is a parser that is known to take a string and return the object representation that is either
	/// inline within that String or is referenced by the string.
	/// </summary>
	public interface IStringParser : IParser
	{
		/// <summary> Handles retrieving the results of the parse</summary>
		/// <param name="source">the source to parse</param>
		/// <returns>the objects that were parsed.</returns>
		object[] ParseString(string source);
	}
}

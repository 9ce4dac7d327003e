using System;

using Common.Collections;

namespace Common.Parsers
{
	/// <summary>
	/// A generic interface for all Parsers consist with the command pattern's interface.
	/// </summary>
	public interface IParser
	{
		/// <summary>
		/// Handles retrieving the results of the parse and storing them to the 
		/// cross referencer results as well as optionally replacing properties.
		/// </summary>
		/// <param name="source">the source to parse</param>
		/// <returns>the objects that were parsed.</returns>
		object[] Parse(object source);

		/// <summary>
		/// Provides any errors that the parse phase may have incurred.
		/// </summary>
		/// <returns>any errors that the parse phase may have incurred.</returns>
		ErrorMessageCollection GetErrors();

		/// <summary>
		/// Determines if the implementor of this class can parse the given type 
		/// into an array of objects of one or more of the types, when applicable
		/// </summary>
		/// <param name="typeToParse"></param>
		/// <returns></returns>
		bool CanParse(Type typeToParse);
	}
}

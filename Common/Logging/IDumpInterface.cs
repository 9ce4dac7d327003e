using Common.BaseClasses;
using Common.Logging.Logs;

namespace Common.Logging
{
	/// <summary>
	/// The logging object DUMP routine returns a string representation of a class instance,
	/// and provides it in various means through logging devices.
	/// </summary>
	public interface IDumpInterface
	{
		/// <summary>Used to introspect this code and retrieve a formated string that represents the logically assigned member variables.</summary>
		/// <returns>a formated string that represents the logically assigned member variables.</returns>
		string Dump();

		/// <summary>Used to introspect this code and retrieve a formated string that represents the logically assigned member variables.</summary>
		/// <param name="indent">the indentation object to use, to set the current level of indentation</param>
		/// <param name="prefix">a prefix to set before the begining of each line - typically this is just padding, not the star prefix of a warning or error</param>
		/// <returns>a formated string that represents the logically assigned member variables.</returns>
		string Dump(Indentation indent, string prefix);
	}
}

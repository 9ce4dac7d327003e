using Common.Converter.ValueLines;

namespace Common.Readers
{
	/// <summary>
	/// This IReader is a valueline implementer - it's known merely from the class that it is reading a line and returning a ValueLine
	/// object.
	/// </summary>
	public interface IValueLineReader : IReader
	{
		/// <summary>
		/// Allows one to read a line at a time from the provided ValueLineReader
		/// </summary>
		/// <returns>the next valid line of data or null if the end of file is reached</returns>
		ValueLine Read();
	}
}

using System.IO;

namespace Common.Streamables.Simple
{
	/// <summary>
	/// Defines an interface instance able to read/write itself to/from local text files
	/// </summary>
	public interface IStreamableInterface
	{
		/// <summary>Used to read in data from a file stream</summary>
		/// <param name="reader">The text reader to read the data from</param>
		/// <returns>true upon successful read from the provided reader</returns>
		bool ReadFrom(TextReader reader);

		/// <summary>
		/// Returns the string representation of any/all read errors that ocurred to construct this instance from a 
		/// text stream
		/// </summary>
		/// <returns></returns>
		string GetReadErrors();

		/// <summary>Used to write item to a file stream</summary>
		/// <param name="writer">The text writer to read the data from</param>
		/// <returns>true upon successful read from the provided reader</returns>
		bool WriteTo(TextWriter writer);

		/// <summary>
		/// Returns the string representation of any/all write/format errors 
		/// within any write(), format(), persist() or other method implemetation
		/// that this object provided; as well as any/all underlying object errors to form a 
		/// combined error collection.
		/// </summary>
		/// <returns>the error(s) encountered on the last occurrence of write(), format(), persist(), or...</returns>
		string GetWriteErrors();
	}
}

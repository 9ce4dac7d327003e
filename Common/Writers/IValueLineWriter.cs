using Common.Converter.ValueLines;

namespace Common.Writers
{
	/// <summary>Provides an IWriter concept for storing a line of a table to an underlying instance or file</summary>
	public interface IValueLineWriter : IWriter
	{
		/// <summary>Provides access to a writer to write this line to a file, database, url, window, serial port, etc etc etc...</summary>
		/// <param name="lin">the line to write to the resource</param>
		/// <returns>true upon successful write to the target container, false otherwise</returns>
		bool Write(ValueLine lin);
	}
}

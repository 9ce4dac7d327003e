namespace Common.Writers
{
	/// <summary>An IWriter implementer that can handle writing a string to the underlying resource</summary>
	public interface IStringWriter : IWriter
	{
		/// <summary>Provides access to handle writing a string to the underlying resource</summary>
		/// <param name="lin">the line to write to the resource</param>
		/// <returns>true if the operation was successful, false otherwise</returns>
		bool Write(string lin);
	}
}

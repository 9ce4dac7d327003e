namespace Common.Readers
{
	/// <summary>Defines an IReader that returns a string.</summary>
	public interface IStringReader : IReader
	{
		/// <summary>
		/// Returns the next string or null if no more lines are available
		/// </summary>
		/// <returns>the string read, or null</returns>
		string Read();
	}
}

namespace Common.Converter.Spokes
{
	/// <summary>
	/// A spoke that both reads and writes value lines
	/// </summary>
	public interface IReadWriteSpoke : IReadingSpoke, IWritingSpoke
	{
	}
}

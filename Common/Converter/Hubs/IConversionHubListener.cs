namespace Common.Converter.Hubs
{
	/// <summary>
	/// Defines the interface of objects that wish to monitor the conversion of data
	/// as it moves from a reader source to a writer target.
	/// </summary>
	public interface IConversionHubListener
	{
		/// <summary>
		/// Called whenever a line is successfully converted to the target format
		/// </summary>
		/// <param name="lineNumber">the line number being converted</param>
		void OnConvertedLine(int lineNumber);

		/// <summary>
		/// Called whenever a line is not successfully converted to the target format
		/// </summary>
		/// <param name="lineNumber">the line number being converted</param>
		void OnFailedToConvertLine(int lineNumber);
	}
}

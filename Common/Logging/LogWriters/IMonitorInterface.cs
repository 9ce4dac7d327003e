using Common.Logging.LogDataObjects;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// This interface indicates a user of the monitoring capabilities
	/// </summary>
	public interface IMonitorInterface
	{
		/// <summary>Handles write functionality</summary>
		/// <param name="data">the data to write</param>
		void Write(LogData data);

		/// <summary>
		/// Clears the last log of data - and preps for a new logging session
		/// </summary>
		void ClearLoggedData();
	}
}

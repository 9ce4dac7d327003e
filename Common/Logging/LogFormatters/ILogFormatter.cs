using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Logging.LogWriters;
using Common.Logging.LogDataObjects;

namespace Common.Logging.LogFormatters
{
	/// <summary>
	/// Provides an abstracted interface of a way to format log commands as they are logged.
	/// </summary>
	public interface ILogFormatter
	{
		/// <summary>
		/// Allows the nested formatter writers to identify a parent in recursive nested structures
		/// </summary>
		/// <param name="parentLog">the logging instance for which this instance is a formatter</param>
		void SetParent(LogFormatterCollectionWriter parentLog);

		/// <summary>
		/// Allows nested formatter writers to identify a parent - if they aren't a child of this root object
		/// </summary>
		/// <returns></returns>
		LogFormatterCollectionWriter GetParent();

		/// <summary> Provides the routing to all object implementing the ILogWriter interface </summary>
		/// <param name="data">the string/data to log</param>
		/// <returns>return a boolean indicating success or not when writing</returns>
		bool Write(LogData data);
        
		/// <summary>
		/// Provides a method to send a new line character (as opposed to a line feed - which is what \n is) to the underlying writers. 
		/// </summary>
		/// <returns>return a boolean indicating success or not when writing</returns>
		bool WriteNL();

		/// <summary>
		/// Provides a method to send a new line character (as opposed to a line feed - which is what \n is) to the underlying writers. 
		/// </summary>
		/// <param name="severity">provide a severity for the new line</param>
		/// <returns>return a boolean indicating success or not when writing</returns>
		bool WriteNL(Severity severity);

		/// <summary>
		/// Handles properly formating the log data before it is routed to the underlying writers
		/// </summary>
		/// <param name="data">the data to format</param>
		/// <param name="prefix">the user prefix to string to use</param>
		void FormatData(LogData data, string prefix);

		/// <summary>
		/// Adds a log writer to the underlying writers of this log formatter
		/// </summary>
		/// <param name="lif">the log writer to add</param>
		void Add(ILogWriter lif);
        
		/// <summary>
		/// This method adds one (1) to the underlying indetation for this log formatter
		/// </summary>
		IndentationIndex Indent();

		/// <summary>
		/// This method removes one (1) to the underlying indetation for this log formatter
		/// unless the indentation is already at 0
		/// </summary>
		IndentationIndex UnIndent();

		/// <summary>
		/// All of our writers go to Console first and go to our writer later, sometimes you want to have access
		/// to just the console and still log to the file.
		/// </summary>
		void ResetOutputs();

		/// <summary>
		/// Flushes the underlying writers
		/// </summary>
		void Flush();
	}
}

using System;

using Common.Logging.LogFormatters;
using Common.Writers;
using Common.Logging.Logs;
using Common.Logging.LogDataObjects;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Provides an interface that all LogWriters should implement when they wish to write one or more lines of dynamic/unformated text
	/// </summary>
	public interface ILogWriter : IWriter
	{
		/// <summary>
		/// Provides the formatting and output mechanisms
		/// </summary>
		/// <param name="data">the data to log</param>
		/// <returns>a boolean indicating success or failure of the entire operation</returns>
		bool Write(LogData data);

		/// <summary>
		/// Allows a log formatter to setup a paren/child relationship for recursive reasons
		/// </summary>
		/// <param name="parent">the log formatter that knows about this instance</param>
		void SetParent(ILogFormatter parent);

		/// <summary>
		/// Mimics Console.WriteLine() only prints only a carriage return and newline
		/// </summary>
		/// <returns>a boolean indicating success or failure of the entire operation</returns>
		bool WriteNL();
        
		/// <summary>
		/// Mimics Console.WriteLine() only prints only a carriage return and newline
		/// </summary>
		/// <param name="severity">the severity of this new line</param>
		/// <returns>a boolean indicating success or failure of the entire operation</returns>
		bool WriteNL(Severity severity);
    }
}

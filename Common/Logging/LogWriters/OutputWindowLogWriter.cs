using Common.Logging.Logs;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Log writer meant for the output window; the output sent to it is currently discarded
	/// </summary>
	public class OutputWindowLogWriter : LogWriterBase
	{
		//
		// Constructor(s)
		public OutputWindowLogWriter()
		{
		}

		public OutputWindowLogWriter(LogFormatters.ILogFormatter parent) : base(parent)
		{
		}

		//
		// ILogWriter methods

		public override bool Write(LogDataObjects.LogData data)
		{
			// Only the formatter's message is passed on, and success is reported though nothing is
			// written.
			Write(data.MessageFromFormatter);
			return true ;
		}

		//
		// My statics

		public static void Write(string stringToWrite)
		{
		}

		//
		// Same methods as LogWriter

		public override bool WriteNL()
		{
			Write(NL);
			return true;
		}

		public override bool WriteNL(Severity severity)
		{
			// Severity is ignored; every newline is handled the same way.
			return WriteNL();
		}
	}
}

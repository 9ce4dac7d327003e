using Common.BaseClasses;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Util;
namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddDefaultWarningLogInitializer.
	/// </summary>
	public class AddDefaultWarningLogInitializer : AddFileLogInitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AddDefaultWarningLogInitializer():base(Wrn.GetInstance())
		{
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		protected override ILogFormatter GetNewFormatter()
		{
			// We'll keep it simple - name/date stamped messages will go to file specified
			string logPath	= GetRootLogPath() +  LOG_FILENAME;

			// Create the writer that will go to the file...
			FileLogWriter writer = new FileLogWriter(logPath);

			// Create a log formatter which produces the name/date stamped entry...
			DomainUserNameLogNameDateTimeLogFormatter formatter = new DomainUserNameLogNameDateTimeLogFormatter(writer);

			// The file path is a plain join of GetRootLogPath() and "Warning.Log" with nothing
			// between them, so the root must end in a separator. Each call builds a new writer and
			// formatter.
			return formatter;
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private const string		LOG_FILENAME	= "Warning.Log";
	}
}

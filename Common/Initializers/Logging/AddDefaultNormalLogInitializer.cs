/*
 * Gives the base file-log initializer the log from Lg.GetInstance, and a formatter that writes to
 * Normal.Log through a file writer.
 */
using Common.Logging.Logs;
using Common.Logging.LogWriters;

namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddDefaultNormalLogInitializer.
	/// </summary>
	public class AddDefaultNormalLogInitializer : AddFileLogInitializerBase
	{
		private const string LOG_FILENAME = "Normal.Log";

		public AddDefaultNormalLogInitializer() : base( Common.Logging.Logs.Lg.GetInstance() )
		{
		}
		
		protected override Common.Logging.LogFormatters.ILogFormatter GetNewFormatter()
		{
			// No separator is added between the root path and the file name, so the root path must
			// already end with one.
			string fullFilePath = GetRootLogPath() + LOG_FILENAME;

			return new Common.Logging.LogFormatters.DomainUserNameLogNameDateTimeLogFormatter( new Common.Logging.LogWriters.FileLogWriter( fullFilePath ) );
		}
    }
}

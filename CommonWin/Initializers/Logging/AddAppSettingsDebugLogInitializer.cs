/*
 * Adds a file-based log to the debug log when the application settings have a path under the key
 * in LOG_FILEPATH. Each entry is written through a DomainUserNameLogNameDateTimeLogFormatter
 * wrapping a FileLogWriter at that path.
 */
using Common.Initializers.Logging;
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;

using CommonWin.Util;
using CommonData.Util;

namespace CommonWin.Initializers.Logging
{ 
	public class AddAppSettingsDebugLogInitializer : AddFileLogInitializerBase
	{
		const string LOG_FILEPATH = "DbgLogFilePath";

		public AddAppSettingsDebugLogInitializer() : base( Logs.Dbg.GetInstance() )
		{
		}

		protected override ILogFormatter GetNewFormatter()
		{
			ILogFormatter ret = null;
			string value = ApplicationSettingsHelper.GetAppSettingsPropertyString( LOG_FILEPATH );

			// An empty setting means no formatter is built, so null is returned.
			if ( !EmptyObject( value ) )
			{
				ret = new DomainUserNameLogNameDateTimeLogFormatter( new FileLogWriter( value ) );
			}

			return ret;
		}
	}
}

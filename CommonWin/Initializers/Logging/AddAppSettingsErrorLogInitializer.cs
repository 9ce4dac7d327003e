using System.Windows.Forms;
using Common.Initializers.Logging;
using Common.Util;
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;

namespace CommonWin.Initializers.Logging
{
/// <summary>
/// Initialize the system by adding additional file loggers from infomration contained in the application settings.
/// EG: NormalLogFile - Name of additional file log
/// 
/// Needed setting in the settings file:
///		<add key="ErrLogFilePath" value="<FILE PATH of ERROR LOG FILE>"></add>
///	Example:
///     <add key="ErrLogFilePath" value="C:\Temp\logfile_Error.log}"></add>
/// 
/// </summary>
public class AddAppSettingsErrorLogInitializer : AddFileLogInitializerBase
{
	/// <summary>
	/// Same key as ApplicationSettingsWinSolutionInitializer and the hierarchy error initializer.
	/// </summary>
	const string LOG_FILEPATH  = "ErrLogFilePath";

	public AddAppSettingsErrorLogInitializer()
		: base(Err.GetInstance())
	{
	}

	protected override ILogFormatter GetNewFormatter()
	{
		// Null unless the setting holds a path. The writer gets that path as given: one file, with
		// no date split.
		ILogFormatter formatter = null;
		string fp = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);
		if (!EmptyObject(fp)) {
			formatter = new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(fp));
		}
		return (formatter);
	}
}
}

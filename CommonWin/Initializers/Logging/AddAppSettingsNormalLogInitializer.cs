using System.Windows.Forms;
using Common.Initializers.Logging;
using Common.Util;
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
///		<add key="LgLogFilePath" value="<FILE PATH of NORMAL LOG FILE>"></add>
///	Example:
///     <add key="LgLogFilePath" value="C:\Temp\logfile.log}"></add>
/// 
/// </summary>
public class AddAppSettingsNormalLogInitializer : AddFileLogInitializerBase
{
	const string LOG_FILEPATH  = "LgLogFilePath";

	public AddAppSettingsNormalLogInitializer()
		: base(Lg.GetInstance())
	{
	}

	/// <summary>
	/// Builds the file formatter for the Lg log from the LgLogFilePath setting. If the setting is
	/// empty or missing, it returns null and creates no file writer.
	/// </summary>
	protected override ILogFormatter GetNewFormatter()
	{
		ILogFormatter formatter = null;
		string fp = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);
		// Only a non-empty path opens a FileLogWriter. Otherwise formatter stays null.
		if (!EmptyObject(fp)) {
			formatter = new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(fp));
		}
		return (formatter);
	}
}
}

using Common.Initializers;
using Common.Initializers.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging;
using Common.Util;
using CommonWin.Util;
using CommonData.Util;

namespace CommonWin.Initializers.Logging
{
  /// <summary>
  /// Adds a trace output log writer to the file whose path is specified in the
  /// application settings.  If no path is specified, this class does nothing.
  /// </summary>
  public class AddAppSettingsTraceLogInitializer : AddFileLogInitializerBase
  {
    /// <summary>
    /// This key should exist in your application's settings file.
    /// </summary>
    private const string LOG_FILEPATH = "TrcLogFilePath";

    /// <summary>
    /// Default.
    /// </summary>
    public AddAppSettingsTraceLogInitializer ( ) : base ( Logs.Trc.GetInstance ( ) ) { }

    /// <summary>
    /// Reads TrcLogFilePath and builds the formatter for the Trc log. This follows the same rule as
    /// the other app-settings log initializers.
    /// </summary>
    protected override ILogFormatter GetNewFormatter()
    {
      ILogFormatter newFormatter = null;

      string filePath = ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);

      // With no path configured, this returns null and no file is opened for the trace log.
      if (!EmptyObject(filePath))
      {
          newFormatter = new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(filePath));
      }

      return newFormatter;
    }
  }
}

/*
 * Gives Lg, Wrn, Dbg, Err and Trc each their own LogNameDateTimeLogFormatter when the base
 * initializer calls IntializeNormalLogging.
 */
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;

using CommonWin.Logging.LogWriters;

namespace CommonWin.Initializers
{
	/// <summary>
	/// Logs to the CommonWin.LogWindow
	/// </summary>
	public class LogWindowLoggingWinSolutionInitializer : WinSolutionInitializer
	{
		public LogWindowLoggingWinSolutionInitializer(bool isInDesignMode)
			: base(isInDesignMode)
		{
		}

		protected override void IntializeNormalLogging()
		{
			// One WindowLogWriter is shared by all five formatters, so their output goes through
			// the same writer.
			WindowLogWriter logWriter = new WindowLogWriter();

			Lg.AddFormatter(new LogNameDateTimeLogFormatter(logWriter));
			Wrn.AddFormatter(new LogNameDateTimeLogFormatter(logWriter));
			Dbg.AddFormatter(new LogNameDateTimeLogFormatter(logWriter));
			Err.AddFormatter(new LogNameDateTimeLogFormatter(logWriter));
			Trc.AddFormatter(new LogNameDateTimeLogFormatter(logWriter));
		}
	}
}

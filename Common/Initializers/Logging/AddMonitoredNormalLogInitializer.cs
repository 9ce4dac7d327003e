/*
 * During Initialize, adds to the Lg log instance an indenting formatter that writes through a
 * MonitoredLogWriter wrapping the given monitor.
 */
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Logging.LogWriters;
namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddMonitoredNormalLogInitializer.
	/// </summary>
	public class AddMonitoredNormalLogInitializer : AddLogFormatterInitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AddMonitoredNormalLogInitializer(IMonitorInterface monitor):base(Lg.GetInstance())
		{
			Dbg.Log(monitor, this, "Constructor", "No monitor provided");

			// A null monitor is stored anyway and handed to the writer that GetNewFormatter
			// builds.
			m_monitor = monitor;
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		protected override ILogFormatter GetNewFormatter()
		{
			// Create the indenting log formatter
			SimpleIndentingLogFormatter ret = new SimpleIndentingLogFormatter(new MonitoredLogWriter(m_monitor));

			// Each call builds a new writer and formatter around the same stored monitor.
			return ret;
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private IMonitorInterface		m_monitor			= null;
	}
}

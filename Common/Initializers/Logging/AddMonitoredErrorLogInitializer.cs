/*
 * Attaches a formatter to the Err log instance; the formatter is a SimpleIndentingLogFormatter
 * writing through a MonitoredLogWriter bound to the monitor supplied at construction.
 */
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;

namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddMonitoredErrorLogInitializer.
	/// </summary>
	public class AddMonitoredErrorLogInitializer : Common.Initializers.Logging.AddLogFormatterInitializerBase
	{
		#region Fields
		IMonitorInterface m_monitor = null;
		#endregion

		#region Constructors
		//-----------------------------------------------------
		public AddMonitoredErrorLogInitializer(IMonitorInterface monitor) : base(Err.GetInstance())
		{
			// A null monitor is only logged; it is still stored and handed to every writer that
			// GetNewFormatter creates.
			Dbg.Log(monitor, this, "Constructor", "No monitor provided");
			m_monitor = monitor;
		}
		#endregion

		#region Abstracts
		//-----------------------------------------------------
		protected override ILogFormatter GetNewFormatter()
		{
			// Return an error log that writes to the monitor
			return new SimpleIndentingLogFormatter(new MonitoredLogWriter(m_monitor));
		}
		#endregion
	}
}

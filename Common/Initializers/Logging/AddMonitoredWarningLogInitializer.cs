/*
 * Initializer for the Wrn log that supplies a formatter writing through a MonitoredLogWriter bound
 * to the monitor given at construction. A null monitor is logged but still stored.
 */
using Common.Logging;
using Common.Logging.Logs;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;

using Common.Util;

namespace Common.Initializers.Logging
{
	public class AddMonitoredWarningLogInitializer : AddLogFormatterInitializerBase
	{
		IMonitorInterface m_monitor = null;

		public AddMonitoredWarningLogInitializer(IMonitorInterface monitor)
			: base(Wrn.GetInstance())
		{
			Dbg.Log(monitor, this, "Constructor", "No monitor provided");
			m_monitor = monitor;
		}
		
		protected override ILogFormatter GetNewFormatter()
		{
			return new SimpleIndentingLogFormatter(new MonitoredLogWriter(m_monitor));
		}
	}
}

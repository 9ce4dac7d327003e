using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;

// Getting log handlers initialized is generally a common problem for each new
//   application.  The logging library structures initialization file
//   approaches to reduce these numerous declarations, but still performs
//   initialization and an initialization file must still be read and parsed.
//   Below are a series of utility classes that do some simple initialization
//   in code.

namespace Common.Initializers.Logging
{
    #region Debug
	/// <summary>
	/// Attaches a DomainUserNameLogNameDateTimeLogFormatter over an OutputWindowLogWriter to the
	/// Dbg log.
	/// </summary>
	public class AddOutputWindowDebugLogInitializer : AddLogFormatterInitializerBase
	{
		public AddOutputWindowDebugLogInitializer() : base(Dbg.GetInstance()) {}

		/// <summary>
		/// Each call builds a new writer, so no two formatters share one.
		/// </summary>
		protected override ILogFormatter GetNewFormatter()
		{
			OutputWindowLogWriter writer = new OutputWindowLogWriter();
			return new DomainUserNameLogNameDateTimeLogFormatter(writer);
		}
	}
    #endregion

    #region Tracing
    public class AddMonitoredTraceLogInitializer : AddLogFormatterInitializerBase
    {
        private IMonitorInterface m_monitor;

        public AddMonitoredTraceLogInitializer(IMonitorInterface monitor) : base(Trc.GetInstance())
        {
            // The same monitor instance is handed to every MonitoredLogWriter that GetNewFormatter
            // creates.
            Dbg.Log(monitor, this, "Constructor", "No monitor provided");
            m_monitor = monitor;
        }

        protected override ILogFormatter GetNewFormatter()
        {
            return new SimpleIndentingLogFormatter(new MonitoredLogWriter(m_monitor));
        }
    }
    #endregion
}

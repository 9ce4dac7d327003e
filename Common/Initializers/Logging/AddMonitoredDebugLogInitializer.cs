/*
 * Sets up the Dbg singleton log with a formatter that writes through a MonitoredLogWriter bound to
 * the given monitor. Each GetNewFormatter call builds a new formatter and writer pair.
 */
namespace Common.Initializers.Logging
{
   using Common.Logging.LogFormatters;
   using Common.Logging.LogWriters;
   using Common.Logging.Logs;

   public class AddMonitoredDebugLogInitializer : AddLogFormatterInitializerBase
   {
      private IMonitorInterface m_monitor;

      public AddMonitoredDebugLogInitializer( IMonitorInterface monitor )
         : base( Dbg.GetInstance() )
      {
         Dbg.Log( monitor, this, "Constructor", "No monitor provided" );
         m_monitor = monitor;
      }

      protected override ILogFormatter GetNewFormatter()
      {
         return new SimpleIndentingLogFormatter( new MonitoredLogWriter( m_monitor ) );
      }
   }
}

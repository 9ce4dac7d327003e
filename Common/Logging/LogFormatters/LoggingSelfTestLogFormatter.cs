/*
 * A date-time log formatter that marks each entry as coming from the logging self-test by
 * prepending "[Logging Self-Test] " to the prefix, so prefix "Init: " reaches the base as
 * "[Logging Self-Test] Init: ". A null writer is not added, and the parent log is set even when
 * null.
 */
namespace Common.Logging.LogFormatters
{
   using Common.Logging.Logs;
   using Common.Logging.LogDataObjects;
   using Common.Logging.LogWriters;

   public class LoggingSelfTestLogFormatter : SimpleDateTimeLogFormatter
   {
      public LoggingSelfTestLogFormatter() : base()
      {
      }

      public LoggingSelfTestLogFormatter( ILogWriter inter ) : base()
      {
         if (inter != null)
         {
            this.Add( inter );
         }
      }

      public LoggingSelfTestLogFormatter( LogBase parentLog, ILogWriter inter ) : base()
      {
         if (inter != null)
         {
            this.Add( inter );
         }

         this.SetParent( parentLog );
      }

      public override void FormatData( LogData data, string prefix )
      {
         base.FormatData( data, "[Logging Self-Test] " + prefix );
      }
   }
}

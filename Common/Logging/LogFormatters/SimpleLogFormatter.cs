/*
 * A LogFormatterBase with no behaviour of its own; the second constructor passes its writer to the
 * base.
 */
namespace Common.Logging.LogFormatters
{
   using Common.Logging.LogDataObjects;
   using Common.Logging.LogWriters;

   public class SimpleLogFormatter : LogFormatterBase
   {
      public SimpleLogFormatter()
      {
      }

      public SimpleLogFormatter(ILogWriter inter)
         : base(inter)
      {
      }
   }
}

using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;

namespace Common.Definitions
{
    /// <summary>
    /// Summary description for LoggingDefinitions.
    /// </summary>
    public class LoggingDefinitions
    {
        /* Values used to interface with the TCPIPLogWindowServer application if
         * you choose to use the TCPIPLogWindowWriter to write log messages.
         * */

        public static int    TCPIP_LOG_OUTPUT_PORT = 13000;

        // Set IP address to be 127.0.0.1 to indicate the local computer...
        public static string TCPIP_LOG_IP_ADDRESS = "127.0.0.1";

        /// <summary>
        /// Location of the log window server executable; it must point at an existing build on the
        /// machine that uses it.
        /// </summary>
        public static string TCPIP_LOG_OUTPUT_SERVER_EXE_LOCATION = "C:\\Projects\\TCPIPLogWindowServer\\bin\\Debug\\TCPIPLogWindowServer.exe";

        #region Core Items
        public LoggingDefinitions()
        {
        }
        #endregion

        #region Logging Defaults

        /* Set this value to false if you do not want to have any logging messages fall through to any
         * LogWriterBase objects which are in the LogList.  Note that when you are running a process
         * on a production system where performance is key, you should set this to false unless you
         * have a reason to have messages logged.
         * 
         * */
        public static bool USE_LOGGING = true;
        /// <summary>
        /// Built when the class is first used, so a writer exists even before any log is
        /// configured. Reassigning it replaces the formatter for all later fallback output.
        /// </summary>
        public static ILogFormatter FALLBACK_LOG_FORMATTER = new LoggingSelfTestLogFormatter( new OutputWindowLogWriter() );

        #endregion
    }
}

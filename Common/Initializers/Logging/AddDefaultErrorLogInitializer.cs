/*
 * Sets up file logging for the Err log. The base receives the Err singleton, and GetNewFormatter
 * supplies a DomainUserNameLogNameDateTimeLogFormatter that writes through a FileLogWriter to
 * Error.Log.
 */
using Common.BaseClasses;
using Common.Definitions;
using Common.Exceptions;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Util;


namespace Common.Initializers.Logging {
    public class AddDefaultErrorLogInitializer : AddFileLogInitializerBase {
        public AddDefaultErrorLogInitializer() : base(Err.GetInstance()) {

        }

        protected override ILogFormatter GetNewFormatter() {
            // The root path is joined with no separator in between; a root of "/logs/" gives
            // "/logs/Error.Log".
            string path = GetRootLogPath() + LOG_FILENAME;
            FileLogWriter writer = new FileLogWriter(path);
            DomainUserNameLogNameDateTimeLogFormatter frm = new DomainUserNameLogNameDateTimeLogFormatter(writer);
            return frm;
        }

        private const string LOG_FILENAME = "Error.Log";
    }
}

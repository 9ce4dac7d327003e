using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Util;

namespace Common.Initializers.Logging {
	/// <summary>
	/// Class to be run that will initialize a default log file
	/// </summary>
	public class AddDefaultTraceLogInitializer : AddFileLogInitializerBase {
		private const string LOG_FILENAME="Trace.Log" ;
		
		public AddDefaultTraceLogInitializer()  : base(Trc.GetInstance()) {
		}
		
		protected override ILogFormatter GetNewFormatter() {
			// Plain concatenation, so GetRootLogPath must end with a path separator or the file
			// name joins the last folder name.
			string tracelogFilePath = GetRootLogPath() + LOG_FILENAME ;
			return new DomainUserNameLogNameDateTimeLogFormatter(
				new FileLogWriter(tracelogFilePath)) ;
		}
	}
}

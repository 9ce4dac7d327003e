/*
 * Hands the Lg singleton to the base initializer and, on each request, builds a new formatter
 * writing through a new OutputWindowLogWriter.
 */
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;

namespace Common.Initializers.Logging {
	/// <summary>
	/// Summary description for AddOutputWindowNormalLogInitializer.
	/// </summary>
	public class AddOutputWindowNormalLogInitializer 
		: AddLogFormatterInitializerBase {
		public AddOutputWindowNormalLogInitializer() 
			: base(Lg.GetInstance()) {
		}
		protected override ILogFormatter GetNewFormatter() {
			ILogWriter lw=new OutputWindowLogWriter() ;
			return new DomainUserNameLogNameDateTimeLogFormatter(lw) ;
		}
	}
}

/*
 * Gives its base the Trc log and, when asked, a new formatter that puts the domain and user name
 * before each prefix and writes through an output-window writer.
 */
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;

namespace Common.Initializers.Logging
{
	public class AddOutputWindowTraceLogInitializer : AddLogFormatterInitializerBase
	{
		public AddOutputWindowTraceLogInitializer()
			:base(Trc.GetInstance())
		{
		}

		protected override ILogFormatter GetNewFormatter()
		{

			OutputWindowLogWriter outputW = new OutputWindowLogWriter();

			return new DomainUserNameLogNameDateTimeLogFormatter(outputW);
		}
	}
}

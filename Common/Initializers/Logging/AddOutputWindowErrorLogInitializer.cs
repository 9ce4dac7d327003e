/*
 * Initializer bound to the Err instance; each GetNewFormatter call builds a new
 * DomainUserNameLogNameDateTimeLogFormatter around a fresh OutputWindowLogWriter.
 */
using Common.Logging.Logs;
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;

namespace Common.Initializers.Logging
{
	public class AddOutputWindowErrorLogInitializer : AddLogFormatterInitializerBase
	{
		public AddOutputWindowErrorLogInitializer() : base( Err.GetInstance() )
		{
		}

		protected override Common.Logging.LogFormatters.ILogFormatter GetNewFormatter()
		{
			OutputWindowLogWriter writer = new OutputWindowLogWriter();
			return new DomainUserNameLogNameDateTimeLogFormatter(writer);
		}
	}
}

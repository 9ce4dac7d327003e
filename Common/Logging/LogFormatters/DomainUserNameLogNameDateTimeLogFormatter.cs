using Common.Util;
using Common.Logging.Logs;
using Common.Logging.LogWriters;

namespace Common.Logging.LogFormatters
{	
	/// <summary>
	/// This formatter includes the domain name and user name (normally never changes - computer domain and user) as a prefix
	/// 
	/// usage: Common.Logging.Logs.FallbackLog.AddFormatter(new Common.Logging.LogFormatters.DomainUserNameLogNameDateTimeLogFormatter());
	/// </summary>
	public class DomainUserNameLogNameDateTimeLogFormatter : LogNameDateTimeLogFormatter
	{
		public DomainUserNameLogNameDateTimeLogFormatter()
		{
		}

		public DomainUserNameLogNameDateTimeLogFormatter(LogBase parentLog, ILogWriter inter)
			: base(parentLog, inter)
		{
		}

		public DomainUserNameLogNameDateTimeLogFormatter(ILogWriter inter)
			: base(inter)
		{			
		}

		public override void FormatData(LogDataObjects.LogData data, string prefix)
		{
			// The domain and user name go before the caller's prefix with one space between, so
			// they lead every entry the base class formats.
			base.FormatData(data, EnvironmentHelper.DomainAndUserName() + " " + prefix);
		}
	}
}

/*
 * Formats log data exactly as LogFormatterBase does, except that one Indentation.INDENT_STRING is
 * put in front of the caller's prefix, so every entry it formats sits one indent deeper.
 */
using Common.Util;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.BaseClasses;

namespace Common.Logging.LogFormatters
{
	public class SimpleIndentingLogFormatter : LogFormatterBase
	{
		public SimpleIndentingLogFormatter()
		{
		}

		public SimpleIndentingLogFormatter(ILogWriter inter)
			: base(inter)
		{			
		}

		public override void FormatData(LogData data, string prefix)
		{
			base.FormatData(data, Indentation.INDENT_STRING + prefix);
		}
	}
}

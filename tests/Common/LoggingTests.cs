using System;
using System.IO;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Xunit;

namespace Tests.Common
{
	public class LoggingTests
	{
		[Fact]
		public void LogLineGoesThroughFormatterIntoWriter()
		{
			StringWriter console = new StringWriter();
			TextWriter oldOut = Console.Out;
			SimpleLogFormatter formatter = new SimpleLogFormatter(new ConsoleLogWriter());
			Lg.AddFormatter(formatter);
			Console.SetOut(console);
			try
			{
				Lg.Log("first line of the test");
				Lg.Indent();
				Lg.Log("second line\nthird line");
				Lg.UnIndent();
			}
			finally
			{
				Console.SetOut(oldOut);
				Lg.RemoveFormatter(formatter);
			}
			string[] lines = console.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "first line of the test", "   second line", "   third line", "" }, lines);
		}
	}
}

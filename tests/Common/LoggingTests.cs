/*
 * Tests the logging pipeline. A log hands each message to its formatters, which prefix or indent
 * it and pass it on to writers. The writers covered here are console, file, trace, debug, TCP and
 * event log writers. CapturingMonitor, placed behind a MonitoredLogWriter, records the formatted
 * text. Capture attaches such a formatter to a shared log for one action and removes it in
 * finally. Tests that touch global state, such as console output, Debug listeners, logging
 * definitions or environment variables, save that state first and restore it when done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common.Definitions;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	/// <summary>Collects what a MonitoredLogWriter hands on.</summary>
	public class CapturingMonitor : IMonitorInterface
	{
		public List<string> Lines = new List<string>();
		/// <summary>
		/// Stores the text after formatting, so tests compare exactly what the formatter produced.
		/// </summary>
		public void Write(LogData data) { Lines.Add(data.MessageFromFormatter); }
		public void ClearLoggedData() { Lines.Clear(); }
	}

	public class LoggingTests
	{
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void LogLineGoesThroughFormatterIntoWriter()
		{
			StringWriter console = new StringWriter();
			TextWriter oldOut = Console.Out;
			// The formatter is removed in finally, so the shared Lg log is left as it was found.
			SimpleLogFormatter formatter = new SimpleLogFormatter(new ConsoleLogWriter());
			Lg.AddFormatter(formatter);
			Console.SetOut(console);
			try
			{
				Lg.Log("first line of the test");
				Lg.Indent();
				// The embedded newline is expected to split into two output lines, each carrying
				// the three-space indent.
				Lg.Log("second line\nthird line");
				Lg.UnIndent();
			}
			finally
			{
				Console.SetOut(oldOut);
				Lg.RemoveFormatter(formatter);
			}
			// The last line ends with a newline, which leaves an empty final element after
			// splitting.
			string[] lines = console.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "first line of the test", "   second line", "   third line", "" }, lines);
		}

		[Fact]
		public void EachNamedLogWritesUnderItsName()
		{
			var logs = new (LogBase log, Action<string> write, string name)[]
			{
				(Lg.GetInstance(), m => Lg.Log(m), "Log"),
				(Err.GetInstance(), m => Err.Log(m), "Error"),
				(Wrn.GetInstance(), m => Wrn.Log(m), "Warning"),
				(Dbg.GetInstance(), m => Dbg.Log(m), "Debug"),
				(Trc.GetInstance(), m => Trc.Log(m), "Trace"),
				(Data.GetInstance(), m => Data.Log(m), "Data"),
				(Results.GetInstance(), m => Results.Log(m), "Results"),
				(FallbackLog.GetInstance(), m => FallbackLog.Log(m), "FallbackLog"),
			};
			foreach (var l in logs)
			{
				CapturingMonitor monitor = new CapturingMonitor();
				// This formatter prefixes the date, the short time and the log's name in brackets.
				LogNameDateTimeLogFormatter formatter = new LogNameDateTimeLogFormatter(new MonitoredLogWriter(monitor));
				l.log.Add(formatter);
				try { l.write("hello"); }
				finally { l.log.Remove(formatter); }
				DateTime now = DateTime.Now;
				// Expected form: short date, a space, short time, a colon, then the log name in
				// brackets and the message.
				Assert.Equal(new[] { now.ToShortDateString() + " " + now.ToShortTimeString() + ": [" + l.name + "] hello" }, monitor.Lines);
			}
		}

		/// <summary>
		/// Attaches a MonitoredLogWriter to the given formatter, or to a new SimpleLogFormatter,
		/// and adds that formatter to the log. It then runs the action and returns the captured
		/// lines. The formatter must derive from LogFormatterBase for the cast to succeed.
		/// </summary>
		static List<string> Capture(LogBase log, Action action, ILogFormatter formatter = null)
		{
			CapturingMonitor monitor = new CapturingMonitor();
			formatter = formatter ?? new SimpleLogFormatter();
			((LogFormatterBase)formatter).Add(new MonitoredLogWriter(monitor));
			log.Add(formatter);
			// Removal in finally keeps the shared log clean when the action throws.
			try { action(); }
			finally { log.Remove(formatter); }
			return monitor.Lines;
		}

		[Fact]
		public void ExceptionErrorIsLoggedWithItsMessage()
		{
			Exception thrown;
			// The exception is thrown and caught, so it has really been raised before it is
			// logged.
			try { throw new InvalidOperationException("disk is full"); }
			catch (Exception e) { thrown = e; }
			List<string> lines = Capture(Err.GetInstance(), () => Err.LogExceptionError(thrown));
			Assert.Equal(new[] { "disk is full" }, lines);
		}

		[Fact]
		public void TimingReportsSpentTimeThenForgetsTheKey()
		{
			List<string> lines = Capture(Lg.GetInstance(), () =>
			{
				Lg.StartTiming("load");
				// false reports the time so far and keeps the key. true reports the total and
				// forgets the key, so the third call finds no key.
				Lg.LogAccumulatedTime(this, "Load", "load", false);
				Lg.LogAccumulatedTime(this, "Load", "load", true);
				Lg.LogAccumulatedTime(this, "Load", "load", true);
			});
			Assert.Equal(3, lines.Count);
			Assert.Matches("Spent .* on load so far$", lines[0]);
			Assert.Matches("Spent .* on load \\(total time\\)$", lines[1]);
			Assert.EndsWith("Failed to find 'load' timing key", lines[2]);
		}

		[Fact]
		public void BarIsATitledLineOfEquals()
		{
			List<string> lines = Capture(Wrn.GetInstance(), () => Wrn.WriteBar("Title"));
			Assert.Single(lines);
			// At least one '=' is expected on each side of the title.
			Assert.Matches("^=+ Title =+$", lines[0]);
		}

		[Fact]
		public void FormattersPutTheirPrefixes()
		{
			List<string> lines = Capture(Trc.GetInstance(), () => Trc.Log("x"), new DomainUserNameLogNameDateTimeLogFormatter());
			Assert.EndsWith(": [Trace] " + EnvironmentHelper.DomainAndUserName() + " x", lines[0]);
			lines = Capture(Trc.GetInstance(), () => Trc.Log("x"), new SimpleIndentingLogFormatter());
			Assert.Equal(new[] { "   x" }, lines);
			lines = Capture(Trc.GetInstance(), () => Trc.Log("x"), new LoggingSelfTestLogFormatter());
			Assert.EndsWith(": [Logging Self-Test] x", lines[0]);
		}

		[Fact]
		public void FileLogWriterAppendsLinesAndResetDeletesTheFile()
		{
			string dir = TempDir();
			// The sub folder does not exist yet; the writer is expected to create it.
			string file = Path.Combine(dir, "sub", "run.log");
			FileLogWriter writer = new FileLogWriter(file);
			List<string> unused = Capture(Lg.GetInstance(), () => { Lg.Log("one"); Lg.Log("two"); }, new SimpleLogFormatter(writer));
			Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(file));
			// ResetOutput is expected to delete the file.
			writer.ResetOutput();
			Assert.False(File.Exists(file));
			// A path ending in a separator has no file name, so Write returns false.
			Assert.False(new FileLogWriter(dir + Path.DirectorySeparatorChar).Write("no file name"));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void HierarchyByDateWriterFilesUnderYearMonthDay()
		{
			string dir = TempDir();
			HierarchyByDateFileLogWriter writer = new HierarchyByDateFileLogWriter(dir, "log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY, false);
			Capture(Lg.GetInstance(), () => Lg.Log("dated"), new SimpleLogFormatter(writer));
			DateTime now = DateTime.Now;
			// Layout: the folder, then the year, then the two-digit month, then the two-digit day
			// plus the extension.
			string file = Path.Combine(dir, now.Year.ToString(), now.Month.ToString("00"), now.Day.ToString("00") + ".log");
			Assert.Equal(new[] { "dated" }, File.ReadAllLines(file));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TraceListenerAndDebugWritersReachTheirListeners()
		{
			StringWriter traced = new StringWriter();
			// The trace writer sends each line to the listener it is given.
			Capture(Lg.GetInstance(), () => Lg.Log("to trace"), new SimpleLogFormatter(new TraceListenerLogWriter(new TextWriterTraceListener(traced))));
			Assert.Equal("to trace" + Environment.NewLine, traced.ToString());

			StringWriter debugged = new StringWriter();
			TextWriterTraceListener listener = new TextWriterTraceListener(debugged);
			try
			{
				// The listener is taken out of the global Debug.Listeners in finally, so later
				// debug output does not reach this writer.
				Capture(Lg.GetInstance(), () => Lg.Log("to debug"), new SimpleLogFormatter(new DbgLogWriter(listener)));
			}
			finally { Debug.Listeners.Remove(listener); }
			Assert.Equal("to debug" + Environment.NewLine, debugged.ToString());
		}
	
		[Fact]
		public void TcpWriterStartsTheLogWindowServerAndSendsItTheLines()
		{
			string dir = TempDir();
			string received = Path.Combine(dir, "received.txt");
			// Binding to port 0 lets the system pick a free port. The probe is stopped so the
			// server can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			int oldPort = LoggingDefinitions.TCPIP_LOG_OUTPUT_PORT;
			string oldAddress = LoggingDefinitions.TCPIP_LOG_IP_ADDRESS, oldExe = LoggingDefinitions.TCPIP_LOG_OUTPUT_SERVER_EXE_LOCATION;
			LoggingDefinitions.TCPIP_LOG_OUTPUT_PORT = port;
			LoggingDefinitions.TCPIP_LOG_IP_ADDRESS = IPAddress.Loopback.ToString();
			LoggingDefinitions.TCPIP_LOG_OUTPUT_SERVER_EXE_LOCATION = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TCPIPLogWindowServer.exe");
			// These are set in this process's environment, which a started server process
			// inherits.
			Environment.SetEnvironmentVariable("TCPIP_LOG_OUTPUT_PORT", port.ToString());
			Environment.SetEnvironmentVariable("TCPIP_LOG_OUTPUT_FILE", received);
			Environment.SetEnvironmentVariable("TCPIP_LOG_IDLE_EXIT_SECONDS", "5");
			try
			{
				Capture(Lg.GetInstance(), () =>
				{
					// This first write is meant to start the server. Since it may be lost,
					// 'starting' is filtered out below.
					Lg.Log("starting");
					// Polls up to 200 times at 100 ms, about 20 seconds, until the port accepts a
					// connection.
					for (int i = 0; i < 200 && !Connects(port); i++)
						Thread.Sleep(100);
					Lg.Log("first");
					Lg.Log("second");
				}, new SimpleLogFormatter(new TCPIPClientLogWriter()));
				// Waits up to about 10 seconds for the server to have written the last line.
				for (int i = 0; i < 100 && !(File.Exists(received) && File.ReadAllLines(received).Contains("second")); i++)
					Thread.Sleep(100);
				Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(received).Where(l => l != "starting"));
				Directory.Delete(dir, true);
			}
			finally
			{
				LoggingDefinitions.TCPIP_LOG_OUTPUT_PORT = oldPort;
				LoggingDefinitions.TCPIP_LOG_IP_ADDRESS = oldAddress;
				LoggingDefinitions.TCPIP_LOG_OUTPUT_SERVER_EXE_LOCATION = oldExe;
				foreach (string name in new[] { "TCPIP_LOG_OUTPUT_PORT", "TCPIP_LOG_OUTPUT_FILE", "TCPIP_LOG_IDLE_EXIT_SECONDS" })
					Environment.SetEnvironmentVariable(name, null);
			}
		}

		static bool Connects(int port)
		{
			// Opening and closing a connection shows that the server is listening; a refused
			// connection returns false.
			try { new TcpClient(IPAddress.Loopback.ToString(), port).Close(); return true; }
			catch (SocketException) { return false; }
		}

		[Fact]
		public void EventLogWriterWritesEntriesErrorsAsErrors()
		{
			string dir = TempDir();
			string old = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
			// Mono reads this variable and keeps event log entries as local files under the temp
			// folder.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);
			try
			{
				EventLogWriter writer = new EventLogWriter("CommonTests", "CommonTestsLog");
				bool written = false;
				// The first write goes through Err.Log. The second goes straight to the last
				// formatter, and its Write result is kept.
				Capture(Err.GetInstance(), () => { Err.Log("went wrong"); written = Err.GetInstance().GetFormatterAt(Err.GetInstance().NumOfFormatters() - 1).Write(new LogData(Err.GetInstance(), "again")); }, new SimpleLogFormatter(writer));
				Assert.True(written);
				EventLog log = new EventLog("CommonTestsLog");
				EventLogEntry entry = log.Entries.Cast<EventLogEntry>().First();
				// Two entries are expected, one for each write; the first is checked for message,
				// Error type and source.
				Assert.Equal(2, log.Entries.Count);
				Assert.Equal(new object[] { "went wrong", EventLogEntryType.Error, "CommonTests" }, new object[] { entry.Message, entry.EntryType, entry.Source });
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", old);
				Directory.Delete(dir, true);
			}
		}
	
		[Fact]
		public void HelperWritesMessagesIntoNamedAndUniqueFilesAndLogsTextFiles()
		{
			string dir = TempDir();
			string file = Path.Combine(dir, "one.txt");
			Lg.LogWriteFile(file, "into a file", Severity.NORMAL);
			Assert.Equal(new[] { "into a file" }, File.ReadAllLines(file));
			Lg.LogWriteUniqueFile(dir, "sfx", "unique", Severity.NORMAL);
			// The unique name has the form Log__…__sfx.TXT, and Single also asserts that exactly
			// one such file exists.
			string unique = Directory.GetFiles(dir, "Log__*__sfx.TXT").Single();
			Assert.Equal(new[] { "unique" }, File.ReadAllLines(unique));
			// Each line of the text file is expected back as one log line.
			List<string> lines = Capture(Lg.GetInstance(), () => Lg.LogDumpTextFile(Lg.GetInstance(), file));
			Assert.Equal(new[] { "into a file" }, lines);
			Directory.Delete(dir, true);
		}
	
		[Fact]
		public void ConditionalLogsWriteOnlyForEmptyTestObjectsOrTrueConditions()
		{
			List<string> lines = Capture(Dbg.GetInstance(), () =>
			{
				// A null test object makes the call write, with a Class.Method prefix, and a
				// non-null one suppresses it. In the plain overload, the bool condition decides.
				Dbg.Log(null, this, "Check", "was null");
				Dbg.Log("value", this, "Check", "not written");
				Dbg.Log(false, "not written either");
				Dbg.Log(true, "written");
			});
			Assert.Equal(new[] { "LoggingTests.Check: was null", "written" }, lines);
		}

		[Fact]
		public void MessagesWithCommentsAndPrefixedDumpsKeepTheirMessage()
		{
			List<string> lines = Capture(Lg.GetInstance(), () =>
			{
				// The comment is logged as its own line after the message. In the next call, the
				// extra argument appears in parentheses after the message.
				Lg.Log(this, "Save", "saved", "one comment", Severity.NORMAL);
				Lg.Log(this, "Load", "failed", "disk", "another comment");
				// The prefix is written before the dumped value, giving 'Colour: red'.
				LoggingHelper.LogDump(Lg.GetInstance(), true, (object)"red", "Colour");
			});
			Assert.Equal(new[] { "LoggingTests.Save: saved", "one comment", "LoggingTests.Load: failed (disk)", "another comment", "Colour: red" }, lines);
		}

		[Fact]
		public void RethrowingLogWritesTheFullDescriptionThenRethrows()
		{
			Exception thrown = new FormatException("bad number");
			// The very same exception instance must come back out after it is logged.
			List<string> lines = Capture(Dbg.GetInstance(), () => Assert.Same(thrown, Assert.Throws<FormatException>(() => Dbg.LogExceptionErrorAndRethrow(this, "Parse", thrown))));
			// The full description is one message with embedded newlines, and one of its lines
			// ends with the exception's type name.
			string[] text = lines.Single().Split('\n');
			Assert.Equal("LoggingTests.Parse: bad number", text[0]);
			Assert.Contains(text, l => l.TrimEnd().EndsWith("System.FormatException"));
		}
	
		[Fact]
		public void ValueListsAndDumpsAreLoggedIndented()
		{
			List<string> lines = Capture(Lg.GetInstance(), () =>
			{
				// true writes the title and then each pair, the name indented three spaces and the
				// value six; false writes nothing.
				Lg.Log(true, "Params", new[] { new global::Common.Collections.StringValueNameValuePair("size", "1") });
				Lg.Log(false, "Hidden", new[] { new global::Common.Collections.StringValueNameValuePair("size", "2") });
				Lg.LogDump(new global::Common.Collections.NameValuePair("colour", "red"));
			});
			Assert.Equal(new[] { "Params", "   size", "      1" }, lines.Take(3));
			// The dump is one message: the type's full name first, then its properties indented.
			Assert.StartsWith("Common.Collections.NameValuePair", lines[3]);
			Assert.Contains("   Name: colour", lines[3]);
		}
	}
}

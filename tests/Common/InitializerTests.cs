/*
 * Exercises the log initializers, the default web service solution initializer and the
 * configuration adapter initializers against the process-wide Dbg, Err, Lg, Trc and Wrn logs and
 * the global configuration interface. These logs are shared by every test, so each test that adds
 * formatters runs inside KeepingLogs. KeepingLogs trims each log back to its earlier formatter
 * count afterwards. The solution test also moves the working directory into a fresh temp folder
 * and resets a static flag by reflection. The adapter test puts the earlier adapter back in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using Common.Config;
using Common.Config.Adapters;
using Common.Initializers;
using Common.Initializers.Config;
using Common.Initializers.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Xunit;

namespace Tests.Common
{
	public class InitializerTests
	{
		/// <summary>Runs the action and takes out again what it added to the logs.</summary>
		static void KeepingLogs(Action action, params LogBase[] logs)
		{
			// Formatter counts are taken before the action so the cleanup knows how many to keep;
			// a log holding 1 formatter that gains 2 then loses the ones at index 2 and then index
			// 1.
			int[] counts = Array.ConvertAll(logs, l => l.NumOfFormatters());
			try { action(); }
			finally
			{
				// Trimming from the end assumes new formatters are appended after the existing
				// ones. It runs in finally, so it also runs when an assertion inside the action
				// throws.
				for (int i = 0; i < logs.Length; i++)
					while (logs[i].NumOfFormatters() > counts[i])
						logs[i].Remove(logs[i].GetFormatterAt(logs[i].NumOfFormatters() - 1));
			}
		}

		[Fact]
		public void MonitoredInitializersHandEachLogToTheMonitorOnce()
		{
			CapturingMonitor monitor = new CapturingMonitor();
			string[] seen = null;
			KeepingLogs(() =>
			{
				// All five initializers share one monitor, so their output can be compared in the
				// order the logs are written.
				InitializerBase[] inits = {
					new AddMonitoredDebugLogInitializer(monitor), new AddMonitoredErrorLogInitializer(monitor),
					new AddMonitoredNormalLogInitializer(monitor), new AddMonitoredTraceLogInitializer(monitor),
					new AddMonitoredWarningLogInitializer(monitor) };
				foreach (InitializerBase init in inits)
					Assert.True(init.Initialize());
				Dbg.Log("d"); Err.Log("e"); Lg.Log("n"); Trc.Log("t"); Wrn.Log("w");
				// Copied before the second round of Initialize calls, so the assertion covers only
				// the five lines written just above.
				seen = monitor.Lines.ToArray();
				// A second call on an initializer that already ran is expected to return false and
				// add nothing more.
				foreach (InitializerBase init in inits)
					Assert.False(init.Initialize());
			}, Dbg.GetInstance(), Err.GetInstance(), Lg.GetInstance(), Trc.GetInstance(), Wrn.GetInstance());
			// Each message is expected to arrive once, in log order, with the three-space prefix
			// of the formatter the initializers attach.
			Assert.Equal(new[] { "   d", "   e", "   n", "   t", "   w" }, seen);
		}

		[Fact]
		public void OutputWindowInitializersAddADatedFormatterToTheirLog()
		{
			var cases = new (InitializerBase init, LogBase log)[] {
				(new AddOutputWindowDebugLogInitializer(), Dbg.GetInstance()), (new AddOutputWindowErrorLogInitializer(), Err.GetInstance()),
				(new AddOutputWindowNormalLogInitializer(), Lg.GetInstance()), (new AddOutputWindowTraceLogInitializer(), Trc.GetInstance()),
				(new AddOutputWindowWarningLogInitializer(), Wrn.GetInstance()) };
			foreach (var c in cases)
				KeepingLogs(() =>
				{
					c.init.Initialize();
					// The formatter the initializer just added is expected at the last index.
					Assert.IsType<DomainUserNameLogNameDateTimeLogFormatter>(c.log.GetFormatterAt(c.log.NumOfFormatters() - 1));
				}, c.log);
		}

		[Fact]
		public void DefaultWebServiceSolutionWritesEachLogIntoItsFileUnderLogs()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string oldDir = Environment.CurrentDirectory;
			// The expected Logs folder is resolved against the working directory, so the working
			// directory is pointed at the temp folder.
			Environment.CurrentDirectory = dir;
			try
			{
				KeepingLogs(() =>
				{
					// the solution is initialized once a process: let this test's initializer be the first
					typeof(SolutionInitializer).GetField("m_solutionInitializationHasAlreadyOccurred", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
					SolutionInitializer init = new DefaultWebServiceSolutionInitializer();
					Assert.True(init.Initialize());
					Dbg.Log("d"); Err.Log("e"); Lg.Log("n"); Trc.Log("t"); Wrn.Log("w");
				}, Dbg.GetInstance(), Err.GetInstance(), Lg.GetInstance(), Trc.GetInstance(), Wrn.GetInstance());
				string logs = Path.Combine(dir, "Logs");
				// GetFiles gives no ordering guarantee, so the names are sorted before they are
				// compared.
				Assert.Equal(new[] { "Debug.Log", "Error.Log", "Normal.Log", "Trace.Log", "Warning.Log" },
					Array.ConvertAll(Directory.GetFiles(logs), f => Path.GetFileName(f)).OrderBy(f => f));
				// TrimEnd drops the trailing newline, so the end of the error line can be matched.
				Assert.EndsWith("[Error] " + global::Common.Util.EnvironmentHelper.DomainAndUserName() + " e", File.ReadAllText(Path.Combine(logs, "Error.Log")).TrimEnd());
			}
			finally
			{
				// The working directory is restored before deletion, so the temp folder is no
				// longer the working directory when it is removed.
				Environment.CurrentDirectory = oldDir;
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ConfigAdapterInitializersSetTheConfigurationAdapter()
		{
			// The adapter is global, and the saved one is put back in finally so later tests see
			// it unchanged.
			IConfigurationAdapter old = Configuration.GetInterface();
			try
			{
				// Only the type of the adapter is checked, not the contents of the file.
				new SetXmlFileConfigAdapterInitializer(Path.Combine(Path.GetTempPath(), "none.cfg")).Initialize();
				Assert.IsType<XmlFileConfigurationAdapter>(Configuration.GetInterface());
				new SetINIFileConfigAdapterInitializer(Path.Combine(Path.GetTempPath(), "none.ini")).Initialize();
				Assert.IsType<INIFileConfigurationAdapter>(Configuration.GetInterface());
			}
			finally { Configuration.SetInterface(old); }
		}
	}
}

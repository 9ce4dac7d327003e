/*
 * Checks the Windows initializers that attach log files, the log window and the configuration
 * adapter to the process-wide logs and settings. Each test takes a WinTestState snapshot first.
 * The snapshot clears the once-only solution flag, and WinTestState.Added later reports which
 * formatters a step attached to a log. Log tests empty a fixed folder, write one line to each log,
 * and call Restore to detach the new formatters before reading the files. The files are opened
 * with shared read/write access, so reading works while a writer still has them open. The last
 * test reads command-line arguments and changes nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Adapters;
using Common.Initializers;
using Common.Logging.Logs;
using Common.Util;
using CommonWin.Initializers;
using CommonWin.Initializers.Config;
using CommonWin.Initializers.Logging;
using CommonWin.Logging.LogWriters;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class WinInitializerTests
	{
		// Where tests/App.config points the log files (LgLogFilePath ... TrcLogFilePath).
		const string LogFolder = "/tmp/commonwin-test-logs";

		/// <summary>
		/// Deletes and recreates the folder so only files from the current test are read.
		/// </summary>
		static void ClearLogFolder()
		{
			if (Directory.Exists(LogFolder)) Directory.Delete(LogFolder, true);
			Directory.CreateDirectory(LogFolder);
		}

		// The text of the log files whose path starts with the one given (a file, or a tree of files by date).
		static string LogText(string name)
		{
			// Collects files at any depth whose full path starts with the folder plus name; for
			// "Error" this takes an Error file and every file under an Error date folder.
			return string.Concat(Directory.GetFiles(LogFolder, "*", SearchOption.AllDirectories)
				.Where(f => f.StartsWith(Path.Combine(LogFolder, name)))
				.Select(f => { using (StreamReader r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));
		}

		static void LogOneLineEach()
		{
			Lg.Log("normal line");
			Wrn.Log("warning line");
			Err.Log("error line");
			Dbg.Log("debug line");
			Trc.Log("trace line");
		}

		static void AssertEachLogInItsFile()
		{
			// Each pair gives the file prefix and the word logged into it.
			foreach (string[] pair in new[] { new[] { "Normal", "normal" }, new[] { "Warning", "warning" }, new[] { "Error", "error" }, new[] { "Debug", "debug" }, new[] { "Trace", "trace" } })
			{
				string text = LogText(pair[0]);
				Assert.Contains(pair[1] + " line", text);
				// Exactly one of the five lines may appear in each file, so a line that reached
				// another log's file fails the test.
				Assert.Single(new[] { "normal", "warning", "error", "debug", "trace" }, l => text.Contains(l + " line"));
			}
		}

		// Each AddAppSettings* initializer adds to its own log a file named by its app.config key.
		[Fact]
		public void AppSettingsLogInitializersWriteEachLogToItsFile()
		{
			WinTestState state = new WinTestState();
			ClearLogFolder();
			try
			{
				foreach (IInitializer initializer in new IInitializer[] { new AddAppSettingsNormalLogInitializer(), new AddAppSettingsWarningLogInitializer(),
					new AddAppSettingsErrorLogInitializer(), new AddAppSettingsDebugLogInitializer(), new AddAppSettingsTraceLogInitializer() })
					initializer.Initialize();
				LogOneLineEach();
				// Restore detaches the file formatters before the files are read; the second
				// Restore in finally finds nothing added and only resets the flags, adapter and
				// product name.
				state.Restore();
				AssertEachLogInItsFile();
			}
			finally
			{
				state.Restore();
				Directory.Delete(LogFolder, true);
			}
		}

		[Fact]
		public void HierarchyByDateInitializersWriteEachLogUnderItsFolder()
		{
			WinTestState state = new WinTestState();
			ClearLogFolder();
			try
			{
				foreach (IInitializer initializer in new IInitializer[] {
					new AddAppSettingsHierarchyByDateNormalLogInitializer(SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY, "log"),
					new AddAppSettingsHierarchyByDateWarningLogInitializer(SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY, "log"),
					new AddAppSettingsHierarchyByDateErrorLogInitializer(SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY, "log"),
					new AddAppSettingsHierarchyByDateDebugLogInitializer(SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY, "log") })
					initializer.Initialize();
				LogOneLineEach();
				state.Restore();
				// No trace initializer runs here, so only four files are checked; the five-word
				// Single check still fails if the trace line reached any of them.
				foreach (string[] pair in new[] { new[] { "Normal", "normal" }, new[] { "Warning", "warning" }, new[] { "Error", "error" }, new[] { "Debug", "debug" } })
				{
					string text = LogText(pair[0]);
					Assert.Contains(pair[1] + " line", text);
					Assert.Single(new[] { "normal", "warning", "error", "debug", "trace" }, l => text.Contains(l + " line"));
				}
			}
			finally
			{
				state.Restore();
				Directory.Delete(LogFolder, true);
			}
		}

		// The application-settings solution initializer sets up all five logs from app.config, once.
		[Fact]
		public void ApplicationSettingsInitializerWritesEachLogUnderItsFolderOnce()
		{
			WinTestState state = new WinTestState();
			ClearLogFolder();
			try
			{
				// The first call must report success; the second call must add nothing, so Lg
				// holds exactly one new formatter after both calls.
				Assert.True(new ApplicationSettingsWinSolutionInitializer(false).Initialize());
				new ApplicationSettingsWinSolutionInitializer(false).Initialize();
				Assert.Single(state.Added(Lg.GetInstance()));
				LogOneLineEach();
				state.Restore();
				AssertEachLogInItsFile();
			}
			finally
			{
				state.Restore();
				Directory.Delete(LogFolder, true);
			}
		}

		// The default initializers keep the settings in the program's .CFG file and add a file to each log.
		[Fact]
		public void DefaultInitializersSetTheConfigFileAndTheLogFiles()
		{
			WinTestState state = new WinTestState();
			try
			{
				new SetAppNameXmlFileConfigAdapterInitializer().Initialize();
				IConfigurationAdapter adapter = Configuration.GetInterface();
				Assert.IsType<XmlFileConfigurationAdapter>(adapter);
				// GetFilePath is private, so reflection reads the path the adapter writes to: the
				// executable's path with ".CFG" replacing its extension.
				Assert.Equal(ApplicationHelper.ExecutablePathWithoutExtension() + ".CFG",
					typeof(XmlFileConfigurationAdapter).GetMethod("GetFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(adapter, null));

				// A fresh snapshot before each step measures Added against that step alone and
				// clears the once-only flag again.
				state.Restore();
				state = new WinTestState();
				new DefaultFileLoggingWinSolutionInitializer(false).Initialize();
				foreach (LogBase log in new LogBase[] { Lg.GetInstance(), Wrn.GetInstance(), Err.GetInstance(), Dbg.GetInstance(), Trc.GetInstance() })
					Assert.Single(state.Added(log));
				state.Restore();
				state = new WinTestState();
				new DefaultWinSolutionInitializer(false).Initialize();
				Assert.IsType<XmlFileConfigurationAdapter>(Configuration.GetInterface());
				Assert.Single(state.Added(Err.GetInstance()));
			}
			finally
			{
				state.Restore();
			}
		}

		// The log-window initializer shows the logs in a floating window, opened again once closed.
		[Fact]
		public void LogWindowInitializerShowsTheLogsInAFloatingWindow()
		{
			WinTestState state = new WinTestState();
			try
			{
				// Each list item holds more than the message, so only its end is compared, after
				// trailing whitespace is dropped.
				new LogWindowLoggingWinSolutionInitializer(false).Initialize();
				Lg.Log("first");
				Wrn.Log("second");
				WindowLogWriterForm window = Application.OpenForms.OfType<WindowLogWriterForm>().Single();
				ListBox lines = (ListBox)window.Controls["lbxMessages"];
				Assert.Equal(2, lines.Items.Count);
				Assert.EndsWith("first", lines.Items[0].ToString().TrimEnd());
				Assert.EndsWith("second", lines.Items[1].ToString().TrimEnd());

				Button lastOnly = (Button)window.Controls.Find("btnShowLastOnly", true)[0];
				// In last-only mode the button offers "&Show All", and a new line leaves one item
				// in the list.
				lastOnly.PerformClick();
				Assert.Equal("&Show All", lastOnly.Text);
				Err.Log("third");
				Assert.Single(lines.Items);
				((Button)window.Controls.Find("btnClear", true)[0]).PerformClick();
				Assert.Empty(lines.Items);

				Button close = (Button)window.Controls.Find("btnClose", true)[0];
				// After resizing the client area to 600×400, the Close button's bottom, mapped
				// into the window's client coordinates, must be at most 400, so the button stays
				// inside the window.
				window.ClientSize = new System.Drawing.Size(600, 400);
				Assert.True(window.RectangleToClient(close.RectangleToScreen(close.ClientRectangle)).Bottom <= 400);
				// Closing removes the window from OpenForms, and the next logged line opens a new
				// one.
				close.PerformClick();
				Assert.Empty(Application.OpenForms.OfType<WindowLogWriterForm>());
				Lg.Log("fourth");
				Assert.Single(Application.OpenForms.OfType<WindowLogWriterForm>());
			}
			finally
			{
				state.Restore();
				foreach (WindowLogWriterForm window in Application.OpenForms.OfType<WindowLogWriterForm>().ToArray()) window.Dispose();
			}
		}

		// In design mode a solution initializer sends the debug log to the floating window.
		[Fact]
		public void DesignModeSendsTheDebugLogToTheWindow()
		{
			WinTestState state = new WinTestState();
			try
			{
				new WinSolutionInitializer(true).Initialize();
				// In design mode nothing is added to the normal log; the debug line shows as the
				// window's only item.
				Assert.Empty(state.Added(Lg.GetInstance()));
				Dbg.Log("designing");
				ListBox lines = (ListBox)Application.OpenForms.OfType<WindowLogWriterForm>().Single().Controls["lbxMessages"];
				Assert.EndsWith("designing", lines.Items.Cast<object>().Single().ToString().TrimEnd());
			}
			finally
			{
				// Only the constructor runs here, with design mode off; Initialize is not called.
				new WinSolutionInitializer(false);
				state.Restore();
				foreach (WindowLogWriterForm window in Application.OpenForms.OfType<WindowLogWriterForm>().ToArray()) window.Dispose();
			}
		}

		[Fact]
		public void CommandLineHelpersReadTheProgramsArguments()
		{
			// Index 0 of GetCommandLineArgs is the program path, so the helpers are compared with
			// the rest; one index past the last argument gives null.
			string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();
			Assert.Equal(args, WinSolutionInitializer.GetCommandLineArguments());
			Assert.Equal(args.Length, WinSolutionInitializer.GetCommandLineArgumentCount());
			Assert.Null(WinSolutionInitializer.GetCommandLineArgumentAt(args.Length));
			Assert.False(WinSolutionInitializer.HasCommandLineSwitch("no-such-switch"));
		}
	}
}

/*
 * Tests the log monitoring forms: how lines written through Lg, Wrn, Dbg and Err appear in a
 * form's output control, when a logged error pops up a message box, writing logs to files, and
 * loading and saving configuration item sets over the form's lifetime. ListMonitorForm supplies a
 * ListBox as the output control and SettingsForm a single string item. Tests either call
 * InitializeApplication or attach a SimpleLogFormatter over a MonitoredLogWriter by hand, and
 * remove any formatter they add in finally so later tests don't receive their output.
 * MessageBoxCloser captures pop-ups so no test blocks on a modal box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Adapters;
using Common.Config.Items;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using CommonWin.Forms;
using Xunit;

namespace Tests.CommonWin
{
	public class MonitorLogsFormTests
	{
		class ListMonitorForm : MonitorLogsFormBase
		{
			/// <summary>
			/// Handed to the base through GetLoggingOutputControl, so the tests read the logged
			/// lines from its Items.
			/// </summary>
			public ListBox List = new ListBox();
			public ListMonitorForm() { Controls.Add(List); }
			protected override Control GetLoggingOutputControl() { return List; }
		}

		class SettingsForm : ManagedConfigItemSetMonitorLogsFormBase
		{
			public ConfigurationItemSet Settings;
			/// <summary>
			/// Builds a new set on each call and keeps the latest in Settings, so Change and the
			/// assertions use the same set the form loaded; the test that checks HasBeenPreLoaded
			/// right after new relies on this running during construction.
			/// </summary>
			protected override ConfigurationItemSet[] GetNewAssociatedConfigItemSets()
			{
				Settings = new ConfigurationItemSet(new ConfigurationItem[] {
					new StringConfigurationItem("Greeting", ConfigSettingType.CURRENT_USER, "Tests/SettingsForm", "Greeting", "hello") });
				return new[] { Settings };
			}
			public void Change(string value) { Settings.SetValue("Greeting", value); }
		}

		// Once the form's initializer has run, what the logs write shows in the form, marked by log.
		[Fact]
		public void FormShowsWhatTheLogsWriteOnceInitialized()
		{
			WinTestState state = new WinTestState();
			ListMonitorForm form = new ListMonitorForm();
			form.EnableLoggingErrorsMessageBox = false;
			try
			{
				form.InitializeApplication();
				// Dbg monitoring is switched off only after initialization, so that switch alone
				// must keep the "hidden" line out.
				form.MonitorDbgLog = false;
				Lg.Log("plain line");
				Wrn.Log("careful");
				Dbg.Log("hidden");
				Err.Log("broken");
				string[] lines = form.List.Items.Cast<string>().ToArray();
				// Plain Lg lines are expected with a three-space prefix instead of a bracketed
				// tag.
				Assert.Contains("   plain line", lines);
				Assert.Contains(lines, l => l.StartsWith("[Warning]") && l.EndsWith("careful"));
				Assert.Contains(lines, l => l.StartsWith("[Error]") && l.EndsWith("broken"));
				Assert.DoesNotContain(lines, l => l.Contains("hidden"));

				// Clearing empties the output control itself.
				form.ClearLoggedData();
				Assert.Empty(form.List.Items);
			}
			finally
			{
				state.Restore();
				form.Dispose();
			}
		}

		[Fact]
		public void LoggedErrorPopsUpAMessageBoxUnlessDisabled()
		{
			ListMonitorForm form = new ListMonitorForm();
			// The form is attached as a writer directly, without InitializeApplication, so only
			// what Err logs reaches it.
			SimpleLogFormatter formatter = new SimpleLogFormatter(new MonitoredLogWriter(form));
			Err.AddFormatter(formatter);
			try
			{
				using (MessageBoxCloser closer = new MessageBoxCloser())
				{
					Err.Log("first failure");
					// The box's text is the logged message alone.
					Assert.Single(closer.Texts, "first failure");
					form.EnableLoggingErrorsMessageBox = false;
					Err.Log("second failure");
					// Still one text: the second error reached the list but raised no box.
					Assert.Single(closer.Texts);
				}
				// Both errors are listed, whether or not a box popped up.
				Assert.Equal(2, form.List.Items.Cast<string>().Count(l => l.Contains("failure")));
			}
			finally
			{
				Err.RemoveFormatter(formatter);
				form.Dispose();
			}
		}

		[Fact]
		public void PopUpLogShowsClearsAndHidesWithoutMessageBoxes()
		{
			MonitorInterfaceLogDisplayPopUpForm popUp = new MonitorInterfaceLogDisplayPopUpForm();
			SimpleLogFormatter formatter = new SimpleLogFormatter(new MonitoredLogWriter(popUp));
			Lg.AddFormatter(formatter);
			Err.AddFormatter(formatter);
			try
			{
				popUp.Show();
				Lg.Log("started");
				Err.Log("failed");
				TextBox log = (TextBox)popUp.Controls["tbxLog"];
				// The pop-up's text box shows plain lines untagged and errors prefixed with
				// [Error], each followed by a newline.
				Assert.Equal("started" + Environment.NewLine + "[Error] failed" + Environment.NewLine, log.Text);

				((Button)popUp.Controls["btnClear"]).PerformClick();
				Assert.Equal("", log.Text);
				((Button)popUp.Controls["btnClose"]).PerformClick();
				// The close button leaves the pop-up hidden; it is disposed only in finally.
				Assert.False(popUp.Visible);
			}
			finally
			{
				Lg.RemoveFormatter(formatter);
				Err.RemoveFormatter(formatter);
				popUp.Dispose();
			}
		}

		// With writing to files on, each log goes to its own file in the folder set; off, nothing more is written.
		[Fact]
		public void LogsAreWrittenToFilesWhileAskedTo()
		{
			// A GUID-named folder that doesn't exist yet, so the form must create it before
			// writing the logs.
			string folder = Path.Combine(Path.GetTempPath(), "commonwin-monitor-" + Guid.NewGuid());
			ListMonitorForm form = new ListMonitorForm() { LogFilesDirectory = folder };
			try
			{
				form.WriteLogsToFiles = true;
				Lg.Log("kept normally");
				Err.Log("kept as error");
				form.WriteLogsToFiles = false;
				Lg.Log("not kept");
				// Opened with FileShare.ReadWrite because the form may still hold the log files
				// open for writing.
				Func<string, string> read = name => { using (StreamReader r = new StreamReader(new FileStream(Path.Combine(folder, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); };
				Assert.Contains("kept normally", read("Normal.Log"));
				Assert.DoesNotContain("not kept", read("Normal.Log"));
				Assert.Contains("kept as error", read("Error.Log"));
				Assert.DoesNotContain("kept normally", read("Error.Log"));
			}
			finally
			{
				form.Dispose();
				if (Directory.Exists(folder)) Directory.Delete(folder, true);
			}
		}

		// The item sets are loaded when the form opens and saved when it closes.
		[Fact]
		public void ItemSetsAreLoadedOnOpenAndSavedOnClose()
		{
			WinTestState state = new WinTestState();
			string file = Path.GetTempFileName();
			File.Delete(file);
			try
			{
				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				SettingsForm form = new SettingsForm();
				// The item set is loaded once the constructor returns, before Show, and holds the
				// default "hello" because the file doesn't exist yet.
				Assert.True(form.Settings.HasBeenPreLoaded());
				Assert.Equal("hello", form.Settings.GetValue("Greeting"));
				form.Show();
				form.Change("goodbye");
				// Changing the value alone must not write it to the file; only closing the form
				// saves it.
				Assert.False(File.Exists(file) && File.ReadAllText(file).Contains("goodbye"));
				form.Close();
				Assert.Contains("goodbye", File.ReadAllText(file));

				// A fresh adapter reads the file again, so the second form gets the saved value
				// rather than state held in memory.
				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				SettingsForm again = new SettingsForm();
				Assert.Equal("goodbye", again.Settings.GetValue("Greeting"));
				again.Dispose();
			}
			finally
			{
				state.Restore();
				File.Delete(file);
			}
		}
	}
}

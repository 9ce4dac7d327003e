/*
 * Runs Windows Forms tests on FormBase. They cover the rights checks that decide whether a form
 * may be viewed, edited or deleted, a visual mode that reaches child controls, and a periodic
 * refresh timer. They also cover finding menu and tool strip items by name, the DoMain start-up
 * path, file and folder dialogs, and an exit that asks first. RightsForm and MainForm are small
 * subclasses that expose protected members to the facts. Facts that change shared state, such as
 * the static user rights, Console.Out, Environment.ExitCode or an error formatter, put it back in
 * finally blocks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Common.Initializers;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Rights;
using Common.Util;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using CommonWin.Initializers;
using Xunit;

namespace Tests.CommonWin
{
	public class FormBaseTests
	{
		/// <summary>
		/// Every required-rights list includes read, so without read no action is allowed; the
		/// properties expose the protected checks.
		/// </summary>
		class RightsForm : FormBase
		{
			protected override object[] OnGetRequiredRightsToView() { return new object[] { "read" }; }
			protected override object[] OnGetRequiredRightsToEdit() { return new object[] { "read", "write" }; }
			protected override object[] OnGetRequiredRightsToDelete() { return new object[] { "read", "delete" }; }
			public bool View { get { return HasRightsToView(); } }
			public bool Edit { get { return HasRightsToEdit(); } }
			public bool Delete { get { return HasRightsToDelete(); } }
		}

		/// <summary>
		/// Counts each call of the normal-logging step of initialization, so a fact can see how
		/// many times it ran.
		/// </summary>
		class RecordingInitializer : WinSolutionInitializer
		{
			public int Runs;
			public RecordingInitializer() : base(false) { }
			protected override void IntializeNormalLogging() { Runs++; }
		}

		class MainForm : FormBase
		{
			/// <summary>
			/// GetNewInitializer returns this same instance, so its Runs count can be read after
			/// DoMain.
			/// </summary>
			public RecordingInitializer Initializer = new RecordingInitializer();
			public int Refreshes;
			protected override WinSolutionInitializer GetNewInitializer(bool isInDesignMode) { return Initializer; }
			protected override void OnPeriodicRefresh() { Refreshes++; }
			public static void Main(FormBase form) { DoMain(form); }
			public void Exit(int code) { ExitApplication(false, null, code); }
			public int Retries { get { return GetAppSettingsPropertyInt("RetryCount"); } }
			public string PickFile() { return GetFullFilePathFromUser("Text files", "txt"); }
			public string ReadPicked(out string path) { return GetTextFilePathFromUserAndReadIt(out path); }
			public string PickFolder(string initial) { return GetDirectoryPathFromUser("Pick a folder", initial); }
			public void AskToExit() { ExitApplication(true, "Leave now?", 5); }
		}

		[Fact]
		public void RightsToViewEditAndDeleteFollowTheUsersRights()
		{
			UserRights old = FormBase.GetRights();
			RightsForm form = new RightsForm();
			try
			{
				// The user holds read and write but not delete, so view and edit pass and delete
				// fails.
				FormBase.SetRights(new[] { new AvailableRight("p", "Read", "", "read"), new AvailableRight("p", "Write", "", "write") });
				Assert.True(form.View);
				Assert.True(form.Edit);
				Assert.False(form.Delete);

				// With no rights set, viewing is refused.
				FormBase.SetRights((UserRights)null);
				Assert.False(form.View);

				StringWriter errors = new StringWriter();
				TextWriter oldOut = Console.Out;
				SimpleLogFormatter formatter = new SimpleLogFormatter(new ConsoleLogWriter());
				Err.AddFormatter(formatter);
				Console.SetOut(errors);
				// Showing a form the user may not view sends the refusal through Err to the
				// console formatter, which is captured in errors, and leaves the form hidden.
				try { form.Show(); }
				finally { Console.SetOut(oldOut); Err.RemoveFormatter(formatter); }
				Assert.Contains("You do not have the right to view this form", errors.ToString());
				Assert.False(form.Visible);
			}
			finally
			{
				FormBase.SetRights(old);
				form.Dispose();
			}
		}

		[Fact]
		public void VisualModeReachesTheControlsThatUseIt()
		{
			FormBase form = new FormBase();
			LabelBase label = new LabelBase();
			form.Controls.Add(label);
			try
			{
				form.Show();
				// Lets the form finish showing before the first check.
				Application.DoEvents();
				Assert.True(label.Enabled);
				// VIEW keeps the label visible but disabled, INVISIBLE hides it, and EDIT shows
				// and enables it again.
				form.SetVisualMode(VisualMode.VIEW);
				Assert.True(label.Visible);
				Assert.False(label.Enabled);
				form.SetVisualMode(VisualMode.INVISIBLE);
				Assert.False(label.Visible);
				form.SetVisualMode(VisualMode.EDIT);
				Assert.True(label.Visible && label.Enabled);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// Processes window messages until the condition holds or the time runs out, sleeping 20 ms
		/// between rounds so timers can fire.
		/// </summary>
		static void Pump(int milliseconds, Func<bool> until)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end && !until())
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		[Fact]
		public void PeriodicRefreshRunsEveryPeriodUntilStopped()
		{
			MainForm form = new MainForm();
			try
			{
				// The check below treats the period as seconds, since two refreshes must take at
				// least 1900 ms.
				form.PeriodicRefreshPeriod = 1;
				DateTime start = DateTime.Now;
				form.EnablePeriodicRefresh = true;
				Pump(10000, () => form.Refreshes == 2);
				Assert.Equal(2, form.Refreshes);
				Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(1900));
				form.EnablePeriodicRefresh = false;
				// Pumps for 1.5 seconds with no early stop to show that no refresh happens once it
				// is disabled.
				Pump(1500, () => false);
				Assert.Equal(2, form.Refreshes);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void MenuItemsAndToolStripButtonsAreFoundByName()
		{
			FormBase form = new FormBase();
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("File") { Name = "fileMenu" };
			ToolStripMenuItem recent = new ToolStripMenuItem("Recent") { Name = "recentMenu" };
			ToolStripMenuItem first = new ToolStripMenuItem("First") { Name = "firstRecent" };
			recent.DropDownItems.Add(first);
			file.DropDownItems.Add(recent);
			menu.Items.Add(file);
			ToolStripContainer container = new ToolStripContainer();
			ToolStrip strip = new ToolStrip() { Name = "mainStrip" };
			ToolStripButton save = new ToolStripButton("Save") { Name = "saveButton" };
			strip.Items.Add(save);
			container.TopToolStripPanel.Controls.Add(strip);
			StatusStrip status = new StatusStrip();
			ToolStripButton busy = new ToolStripButton("Busy") { Name = "busyButton" };
			status.Items.Add(busy);
			form.Controls.AddRange(new Control[] { menu, container, status });
			try
			{
				// firstRecent sits two levels down in drop-downs, so the search has to descend
				// into submenus.
				Assert.Same(first, form.GetMenuItemNamed("firstRecent"));
				Assert.Same(strip, form.GetToolStripNamed("mainStrip"));
				Assert.Same(save, form.GetToolStripButtonNamed("saveButton"));
				// busyButton lives on the status strip, outside the tool strip container, yet it
				// is found as well.
				Assert.Same(busy, form.GetToolStripButtonNamed("busyButton"));
				Assert.Null(form.GetMenuItemNamed("missing"));
			}
			finally
			{
				form.Dispose();
			}
		}

		// DoMain runs the form's initializer once, then the form until it exits with its code.
		[Fact]
		public void DoMainInitializesAndRunsTheFormUntilItExits()
		{
			// Taken before the fact changes anything and restored in finally.
			WinTestState state = new WinTestState();
			MainForm form = new MainForm();
			int oldCode = Environment.ExitCode;
			// The form exits with code 3 as soon as it is shown, which ends DoMain.
			form.Shown += delegate { form.Exit(3); };
			Timer stopper = new Timer() { Interval = 10000 };
			stopper.Tick += delegate { stopper.Stop(); form.Close(); }; // should the form never exit, the test fails instead of waiting
			try
			{
				stopper.Start();
				MainForm.Main(form);
				Assert.Equal(3, Environment.ExitCode);
				Assert.Equal(1, form.Initializer.Runs);
				// RetryCount comes from the application settings and is expected to read 3.
				Assert.Equal(3, form.Retries);
				// A second InitializeApplication call does not run the initializer again, so Runs
				// stays 1.
				form.InitializeApplication();
				Assert.Equal(1, form.Initializer.Runs);
			}
			finally
			{
				Environment.ExitCode = oldCode;
				stopper.Dispose();
				form.Dispose();
				state.Restore();
			}
		}
	
		[Fact]
		public void FileAndFolderDialogsGiveWhatTheUserPicked()
		{
			// A real temporary file, so the dialog can pick it and its text can be read back; it
			// is deleted in finally.
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "picked text");
			MainForm form = new MainForm();
			try
			{
				form.Show();
				// Each chooser timer answers one dialog and is disposed right after the call.
				using (Timer chooser = DialogAnswers.FileChooser(file))
					Assert.Equal(file, form.PickFile());
				string picked;
				using (Timer chooser = DialogAnswers.FileChooser(file))
					Assert.Equal("picked text", form.ReadPicked(out picked));
				Assert.Equal(file, picked);

				string folder = Path.GetDirectoryName(file);
				using (Timer chooser = DialogAnswers.FolderChooser(false))
					Assert.Equal(folder, form.PickFolder(folder));
				// With true, the folder chooser makes PickFolder return null, the result when no
				// folder is given.
				using (Timer chooser = DialogAnswers.FolderChooser(true))
					Assert.Null(form.PickFolder(folder));
			}
			finally
			{
				form.Dispose();
				File.Delete(file);
			}
		}

		// Exit asks first; answered other than "Yes" the program goes on.
		[Fact]
		public void ExitAsksFirstAndStaysWhenNotConfirmed()
		{
			MainForm form = new MainForm();
			int oldCode = Environment.ExitCode;
			try
			{
				form.Show();
				using (MessageBoxCloser closer = new MessageBoxCloser())
				{
					// The question is shown once with its text, as closer.Texts records, and the
					// exit code 5 is not applied.
					form.AskToExit();
					Assert.Equal(new[] { "Leave now?" }, closer.Texts);
				}
				Assert.Equal(oldCode, Environment.ExitCode);
				Assert.True(form.Visible);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}

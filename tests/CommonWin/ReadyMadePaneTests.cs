/*
 * Exercises the ready-made child panes by putting each one, next to a plain pane, in a
 * two-quadrant set inside an 800x600 parent form. Each test then drives the pane's own controls
 * and asserts what the pane shows or changes. InWindow shows the parent and pumps pending messages
 * once so handles and layout exist. It then runs the test action and closes and disposes the
 * parent even if an assertion throws. Tests that touch process-wide state (the user's rights, the
 * current product, the log's formatters) put it back in finally, so later tests start from the
 * same state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Collections;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Rights;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using Xunit;

namespace Tests.CommonWin
{
	public class ReadyMadePaneTests
	{
		/// <summary>
		/// A parent form with a fixed client size, so the panes are laid out in a known area.
		/// </summary>
		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { ClientSize = new Size(800, 600); }
		}

		static void InWindow(ChildMultiPaneFormBase left, ChildMultiPaneFormBase right, Action<ParentForm> act)
		{
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.Show();
				Application.DoEvents();
				act(parent);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		/// <summary>
		/// Looks one level deep first and two levels deep only if that finds nothing. Concat is
		/// lazy, so grandchildren are scanned only when no direct child matches. First throws when
		/// neither level has a T, which fails the test instead of returning null.
		/// </summary>
		static T Find<T>(Control parent) where T : Control
		{
			return parent.Controls.OfType<T>().Concat(parent.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<T>())).First();
		}

		// The visual-modes pane sets the mode of the pane picked, and the rights picked become the user's.
		[Fact]
		public void VisualModesPaneSetsThePickedPanesModeAndTheUsersRights()
		{
			// Rights and the current product are static and shared by every form, so both are
			// saved here and put back in finally.
			UserRights oldRights = FormBase.GetRights();
			object oldProduct = AvailableRights.CurrentProduct;
			VisualModesTestingChildPane tools = new VisualModesTestingChildPane();
			ChildMultiPaneFormBase target = new ChildMultiPaneFormBase() { Text = "Target" };
			LabelBase label = new LabelBase() { Text = "field" };
			target.Controls.Add(label);
			try
			{
				// Starting with no rights means modes.edit can only be held afterwards if the pane
				// granted it, which the last assertion rules out.
				FormBase.SetRights((UserRights)null);
				// These two rights under "Modes Test" are what the pane's rights list is expected
				// to hold, hence the count of 2 below.
				AvailableRights.Add(new AvailableRight("Modes Test", "Edit", "", "modes.edit"), new AvailableRight("Modes Test", "View", "", "modes.view"));
				AvailableRights.CurrentProduct = "Modes Test";
				InWindow(tools, target, parent =>
				{
					// Both combo boxes sit inside GroupBoxes of the tools pane and are told apart
					// only by Name.
					ComboBox panes = tools.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ComboBox>()).First(c => c.Name == "cbxChildPane");
					ComboBox modes = tools.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ComboBox>()).First(c => c.Name == "cbxVisualMode");
					// Items are matched by ToString: the pane list by each pane's Text, the mode
					// list by the VisualMode name. FindIndex gives -1 when nothing matches, which
					// selects nothing.
					panes.SelectedIndex = panes.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == "Target");
					modes.SelectedIndex = modes.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == "VIEW");
					// Picking the mode alone is expected to apply it to the target pane; VIEW also
					// disables the target's label.
					Assert.Equal(global::Common.Util.VisualMode.VIEW, target.GetVisualMode());
					Assert.False(label.Enabled);

					ListBox rights = Find<ListBox>(tools);
					Assert.Equal(2, rights.Items.Count);
					// Only View is selected, so afterwards the user must hold modes.view and not
					// modes.edit.
					rights.SetSelected(rights.Items.Cast<AvailableRight>().ToList().FindIndex(r => r.Name == "View"), true);
					Assert.True(FormBase.GetRights().HasRight("modes.view"));
					Assert.False(FormBase.GetRights().HasRight("modes.edit"));
				});
			}
			finally
			{
				FormBase.SetRights(oldRights);
				AvailableRights.CurrentProduct = oldProduct;
			}
		}

		/// <summary>
		/// The global log is routed through a formatter whose writer feeds the monitor pane.
		/// Removing it in finally stops later log calls from reaching this pane.
		/// </summary>
		[Fact]
		public void LogMonitoringPaneShowsAndClearsWhatTheLogWrites()
		{
			SimpleLogMonitoringMultiPaneChildForm monitor = new SimpleLogMonitoringMultiPaneChildForm();
			SimpleLogFormatter formatter = new SimpleLogFormatter(new MonitoredLogWriter(monitor));
			Lg.AddFormatter(formatter);
			try
			{
				InWindow(new ChildMultiPaneFormBase() { Text = "Other" }, monitor, parent =>
				{
					Lg.Log("one");
					Lg.Log("two");
					TextBox log = Find<TextBox>(monitor);
					// Each Log call shows as one line ending in Environment.NewLine, in call
					// order. The first Button in the pane is expected to clear the text.
					Assert.Equal("one" + Environment.NewLine + "two" + Environment.NewLine, log.Text);
					Find<Button>(monitor).PerformClick();
					Assert.Equal("", log.Text);
				});
			}
			finally
			{
				Lg.RemoveFormatter(formatter);
			}
		}

		[Fact]
		public void PaneEventMonitorListsThePaneEventsUntilCleared()
		{
			PaneEventMonitoringChildMultiPaneForm monitor = new PaneEventMonitoringChildMultiPaneForm();
			ChildMultiPaneFormBase other = new ChildMultiPaneFormBase() { Text = "Other" };
			InWindow(other, monitor, parent =>
			{
				ListBox events = Find<ListBox>(monitor);
				// Events raised while the window was shown are cleared first, so the Contains
				// check can only pass because of the resize below.
				events.Items.Clear();
				// Resizing the parent resizes the child panes; DoEvents delivers those events. The
				// entry names the class of the pane that raised it.
				parent.ClientSize = new Size(900, 600);
				Application.DoEvents();
				Assert.Contains("RESIZED from 'ChildMultiPaneFormBase'", events.Items.Cast<object>().Select(e => e.ToString()));
				Find<Button>(monitor).PerformClick();
				Assert.Empty(events.Items);
			});
		}

		/// <summary>
		/// Records the last edit reported through OnValueEdited; -1 means no edit has been reported
		/// yet.
		/// </summary>
		class ValuesPane : SetStringValuesChildMultiPaneForm
		{
			public int EditedIndex = -1;
			public string EditedValue;
			protected override void OnValueEdited(int indexOfValue, string newValue) { EditedIndex = indexOfValue; EditedValue = newValue; }
		}

		// The set-string-values pane shows the names and values; an edited value is kept and reported.
		[Fact]
		public void SetStringValuesPaneShowsAndEditsTheValues()
		{
			ValuesPane pane = new ValuesPane() { Text = "Values" };
			StringValueNameValuePairCollection values = new StringValueNameValuePairCollection();
			values.Add("Host", "alpha");
			values.Add("Port", "80");
			pane.Values = values;
			InWindow(new ChildMultiPaneFormBase() { Text = "Other" }, pane, parent =>
			{
				DataGridView grid = Find<DataGridView>(pane);
				// Rows follow insertion order, with the name in column 0 and the value in column
				// 1.
				Assert.Equal(new[] { "Host=alpha", "Port=80" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
				// grid[1, 1] is column 1 of row 1, the value cell of "Port". That is why the
				// reported index is 1.
				grid.CurrentCell = grid[1, 1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "8080";
				grid.EndEdit();
				Assert.Equal(1, pane.EditedIndex);
				Assert.Equal("8080", pane.EditedValue);
				// The edit is written back into the same collection object that was assigned to
				// Values.
				Assert.Equal("8080", values.GetValue("Port"));
			});
		}

		// The text-file pane shows the file once opened and again when pointed at another; a missing file shows nothing.
		[Fact]
		public void TextFilePaneShowsTheFileItIsPointedAt()
		{
			string first = Path.GetTempFileName(), second = Path.GetTempFileName();
			File.WriteAllText(first, "line 1\nline 2");
			File.WriteAllText(second, "other");
			TextFileDisplayChildMultiPaneForm pane = new TextFileDisplayChildMultiPaneForm() { TextFileFilePath = first };
			try
			{
				InWindow(new ChildMultiPaneFormBase() { Text = "Other" }, pane, parent =>
				{
					TextBox text = Find<TextBox>(pane);
					// The file was written with a bare "\n" but the box is expected to show "\r\n"
					// line breaks.
					Assert.Equal("line 1\r\nline 2", text.Text);
					pane.TextFileFilePath = second;
					Assert.Equal("other", text.Text);
					// A path with no file behind it empties the box instead of leaving the
					// previous file's text.
					pane.TextFileFilePath = second + ".missing";
					Assert.Equal("", text.Text);
				});
			}
			finally
			{
				File.Delete(first);
				File.Delete(second);
			}
		}

		[Fact]
		public void WebBrowserPaneHandsItsPageToTheBrowser()
		{
			// No window is shown here. The spy records each page handed to the pane's WebBrowser,
			// so setting URL must pass exactly that one address.
			WebBrowserMultiPaneChildForm pane = new WebBrowserMultiPaneChildForm();
			BrowserSpy spy = BrowserSpy.On(Find<WebBrowser>(pane));
			pane.URL = new Uri("http://localhost/help/index.html");
			Assert.Equal(new[] { "http://localhost/help/index.html" }, spy.Pages);
			pane.Dispose();
		}

		// Missing quadrants are filled with numbered test panes; a portal set lays a background behind its panes.
		[Fact]
		public void TestAndBackgroundPanesFillTheGaps()
		{
			ChildMultiPaneFormBase upperLeft = new ChildMultiPaneFormBase() { Text = "Upper left" };
			// Null upper-right and lower-left panes are filled with test panes by the set itself.
			FourQuadrantMultiPaneSet set = new FourQuadrantMultiPaneSet("Four", upperLeft, null, null, new ChildMultiPaneFormBase() { Text = "Lower right" });
			Assert.IsType<TestMultiPaneChildForm>(set.UpperRightPane);
			Assert.IsType<TestMultiPaneChildForm>(set.LowerLeftPane);
			// Test panes are titled "Navigated Pane N" with consecutive numbers, so the test reads
			// N instead of fixing it. For example, "Navigated Pane 7" at upper right requires
			// "Navigated Pane 8" at lower left and a label showing "7".
			int number = int.Parse(set.UpperRightPane.Text.Substring("Navigated Pane ".Length));
			Assert.Equal("Navigated Pane " + (number + 1), set.LowerLeftPane.Text);
			Assert.Equal(number.ToString(), Find<Label>(set.UpperRightPane).Text);
			// Two given panes plus two filled ones.
			Assert.Equal(4, set.Panes().Length);
			ParentForm parent = new ParentForm(set);
			try
			{
				parent.Show();
				Application.DoEvents();
				// Once laid out, upper right starts at the upper-left pane's right edge and lower
				// left at its bottom edge.
				Assert.Equal(new Point(upperLeft.Right, 0), set.UpperRightPane.Location);
				Assert.Equal(new Point(0, upperLeft.Bottom), set.LowerLeftPane.Location);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
	}
}

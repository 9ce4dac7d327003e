/*
 * Shows the text display forms and the pane-event monitor's detail window, then reads their child
 * controls by name through Control<T>. The tests cover what is kept or dropped on save and close,
 * how text is shown, and when the caption label is visible. The last test uses a timer to inspect
 * and close the window opened by the monitor's double-click handler while that handler runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Collections;
using Common.Util;
using CommonWin.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using Xunit;

namespace Tests.CommonWin
{
	public class TextViewerTests
	{
		static T Control<T>(Form form, string name) where T : Control
		{
			// Direct children only: a missing name gives null, and a control of another type makes
			// the cast throw.
			return (T)form.Controls[name];
		}

		// Edited text is kept by "Save Changes and Close" and dropped by "Close"; without editing there's nothing to save.
		[Fact]
		public void TextFormKeepsEditsOnlyWhenSaved()
		{
			TextDisplayForm form = new TextDisplayForm() { TextToDisplay = "first", TextCaption = "Notes" };
			Button save = Control<Button>(form, "btnSaveChangesAndClose");
			form.Show();
			Assert.Equal("Notes", Control<Label>(form, "lblCaption").Text);
			// Save stays disabled when editing isn't allowed and nothing has changed.
			Assert.False(save.Enabled);
			form.Close();

			form = new TextDisplayForm() { TextToDisplay = "first", EditingAllowed = true };
			form.Show();
			Control<TextBox>(form, "tbxText").Text = "second";
			Assert.True(form.HasTextChanges);
			// Saving copies the box text into TextToDisplay and closes the form, which disposes
			// it.
			Control<Button>(form, "btnSaveChangesAndClose").PerformClick();
			Assert.Equal("second", form.TextToDisplay);
			Assert.True(form.IsDisposed);

			form = new TextDisplayForm() { TextToDisplay = "first", EditingAllowed = true };
			form.Show();
			Control<TextBox>(form, "tbxText").Text = "third";
			// Closing without saving leaves TextToDisplay at its original value.
			Control<Button>(form, "btnClose").PerformClick();
			Assert.Equal("first", form.TextToDisplay);
		}

		[Fact]
		public void TextFileFormShowsTheFileWithTabsAsSpaces()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "a\tb");
			TextFileDisplayForm form = new TextFileDisplayForm() { TextFileFilePath = file };
			try
			{
				form.Show();
				// The tab in "a\tb" is shown as five spaces: "a     b".
				Assert.Equal("a     b", Control<TextBox>(form, "tbxText").Text);
			}
			finally
			{
				form.Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void ObjectDumpFormListsTheDumpLineByLine()
		{
			StringValueNameValuePair pair = new StringValueNameValuePair("Host", "alpha");
			ObjectDumpDisplayForm form = new ObjectDumpDisplayForm(pair) { TextCaption = "Pair" };
			try
			{
				form.Show();
				Label caption = Control<Label>(form, "lblCaption");
				// An empty caption hides the label; a non-empty one shows it again.
				form.TextCaption = "";
				Assert.False(caption.Visible);
				form.TextCaption = "Pair";
				Assert.True(caption.Visible);
				ListBox lines = Control<ListBox>(form, "lbxText");
				// Line breaks are normalised to "\n" before splitting and trailing blanks trimmed,
				// so each list item is compared to one line of the dump.
				Assert.Equal(LoggingHelper.Dump(pair).Replace("\r\n", "\n").Split('\n').Select(l => l.TrimEnd()),
					lines.Items.Cast<string>());
				Assert.Contains(lines.Items.Cast<string>(), l => l.Contains("alpha"));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void ExceptionFormDescribesTheException()
		{
			Exception error;
			// Thrown and caught, so the exception carries a stack trace as a real one would.
			try { throw new InvalidOperationException("the disk is full"); }
			catch (Exception e) { error = e; }
			ExceptionErrorDisplayForm form = new ExceptionErrorDisplayForm(error);
			try
			{
				form.Show();
				string text = Control<TextBox>(form, "lblText").Text;
				Assert.Contains("the disk is full", text);
				Assert.Contains("InvalidOperationException", text);
				form.TextCaption = "Error";
				Assert.True(Control<Label>(form, "lblCaption").Visible);
				Control<Button>(form, "btnClose").PerformClick();
				Assert.True(form.IsDisposed);
			}
			finally
			{
				form.Dispose();
			}
		}

		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { }
		}

		// Double-clicking an event in the pane-event monitor opens it in a read-only text window.
		[Fact]
		public void MonitoredPaneEventOpensInATextWindow()
		{
			PaneEventMonitoringChildMultiPaneForm monitor = new PaneEventMonitoringChildMultiPaneForm();
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", new ChildMultiPaneFormBase() { Text = "Other" }, monitor));
			string shown = null;
			bool saveEnabled = true;
			// The timer ticks on the UI thread every 100 ms while the double-click handler runs.
			// On each tick it records the text and the Save button state of every open detail
			// window, then closes it.
			Timer closer = new Timer() { Interval = 100 };
			closer.Tick += delegate
			{
				try
				{
					// ToArray copies OpenForms first, because closing a window changes that
					// collection during the loop.
					foreach (PaneEventsArgsObjectDisplayingChildMultiPaneForm window in Application.OpenForms.OfType<PaneEventsArgsObjectDisplayingChildMultiPaneForm>().ToArray())
					{
						shown = window.TextToDisplay;
						saveEnabled = Control<Button>(window, "btnSaveChangesAndClose").Enabled;
						window.Close();
					}
				}
				catch (Exception) { } // caught half built: closed at the next tick
			};
			try
			{
				parent.Show();
				Application.DoEvents();
				ListBox events = monitor.Controls.OfType<ListBox>().Single();
				// The first entry exists because showing the parent already raised pane events.
				events.SelectedIndex = 0;
				PaneEventArgs picked = (PaneEventArgs)events.SelectedItem;
				closer.Start();
				// OnDoubleClick isn't public, so it is called by reflection with the list box as
				// sender.
				typeof(PaneEventMonitoringChildMultiPaneForm).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null)
					.Invoke(monitor, new object[] { events, EventArgs.Empty });
				// The detail window shows the picked event's Dump and offers no saving.
				Assert.Equal(picked.Dump(), shown);
				Assert.False(saveEnabled);
			}
			finally
			{
				closer.Dispose();
				parent.Close();
				parent.Dispose();
			}
		}
	}
}

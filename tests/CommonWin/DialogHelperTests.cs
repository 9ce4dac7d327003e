/*
 * Tests DialogHelper's prompts for a text file to read or write by answering the real file dialog
 * from a timer while the helper waits in its modal loop. Each test works in a new temporary
 * folder, which is deleted with its contents afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Forms;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class DialogHelperTests
	{
		// Acts as the user in the file dialog once it is open: types the file name and clicks the button.
		static void AnswerFileDialog(string fileName, string button)
		{
			// Started before the dialog opens; its ticks run inside the dialog's message loop and
			// keep polling until a modal form exists.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null) return;
				timer.Stop();
				timer.Dispose();
				if (fileName != null)
				{
					// Picks the editable file-name box: derived combo types and fixed-list boxes
					// are excluded, so Single finds just one.
					dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
				}
				dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
			};
			timer.Start();
		}

		static void InTempDirectory(Action<string> act)
		{
			string dir = Path.Combine(Path.GetTempPath(), "dialog" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try { act(dir); } finally { Directory.Delete(dir, true); }
		}

		[Fact]
		public void UserPicksATextFileToReadOrCancels()
		{
			InTempDirectory(dir =>
			{
				string notes = Path.Combine(dir, "notes.txt");
				File.WriteAllText(notes, "hello");
				StandardControlTests.OnForm(form =>
				{
					string path;
					AnswerFileDialog(notes, "Open");
					Assert.Equal("hello", DialogHelper.GetTextFilePathFromUserAndReadIt(form, dir, out path));
					Assert.Equal(notes, path);

					AnswerFileDialog(null, "Cancel");
					// Cancel gives a null text and a null path.
					Assert.Null(DialogHelper.GetTextFilePathFromUserAndReadIt(form, dir, out path));
					Assert.Null(path);
				});
			});
		}

		[Fact]
		public void UserPicksATextFileToWrite()
		{
			InTempDirectory(dir =>
			{
				string notes = Path.Combine(dir, "written.txt");
				StandardControlTests.OnForm(form =>
				{
					string path;
					AnswerFileDialog(notes, "Open");
					// The dialog is answered with its Open button when writing too; the file then
					// holds the text, possibly followed by a line end.
					Assert.True(DialogHelper.GetTextFilePathFromUserAndWriteToIt(form, dir, out path, "line one", false));
					Assert.Equal(notes, path);
					Assert.Equal("line one", File.ReadAllText(notes).TrimEnd());
				});
			});
		}
	}
}

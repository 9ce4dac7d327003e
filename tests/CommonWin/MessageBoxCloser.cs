using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.CommonWin
{
	// Closes the message boxes (and the dialogs of the type given) that pop up while it runs,
	// keeping their texts, so that no test waits on a modal window.
	class MessageBoxCloser : IDisposable
	{
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread whenever messages are pumped, which
		/// includes the modal loop of an open message box, so it can close the box that is blocking
		/// the test.
		/// </summary>
		readonly Timer m_timer = new Timer() { Interval = 100 };
		public readonly List<string> Texts = new List<string>();
		public readonly List<Form> Closed = new List<Form>();

		public MessageBoxCloser(Type dialogType = null)
		{
			m_timer.Tick += delegate
			{
				try
				{
					// The query is copied before the loop because closing a form changes
					// OpenForms. A box already closed but still listed is skipped, so its text is
					// never kept twice.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => (f.GetType().Name == "MessageBoxForm" || f.GetType() == dialogType) && !Closed.Contains(f)).ToArray())
					{
						// If the box's type has an instance field msgbox_text, its value is kept;
						// otherwise the window's caption is kept.
						FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						Texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
						Closed.Add(box);
						box.Close();
					}
				}
				catch (Exception) { } // caught half built or half closed: answered at the next tick
			};
			m_timer.Start();
		}

		/// <summary>
		/// Stops the ticks. Boxes that open after this stay open.
		/// </summary>
		public void Dispose() { m_timer.Dispose(); }
	}

	// Answers the file and folder dialogs as a user would.
	static class DialogAnswers
	{
		/// <summary>
		/// Each tick answers every visible dialog again, so answering goes on until the caller
		/// disposes the returned timer.
		/// </summary>
		static Timer Answer(Action<Form> answer)
		{
			Timer timer = new Timer() { Interval = 100 };
			timer.Tick += delegate
			{
				try
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm" && f.Visible).ToArray())
						answer(dialog);
				}
				catch (Exception) { } // caught half built or half closed: answered at the next tick
			};
			timer.Start();
			return timer;
		}

		// Fills the file name into the open-file dialog and presses "Open".
		public static Timer FileChooser(string path)
		{
			return Answer(dialog =>
			{
				// Takes the first plain ComboBox that accepts typed text. DropDownList boxes and
				// subclasses are skipped. If a control is not there yet, the exception is caught
				// and the next tick tries again.
				dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox)).Text = path;
				dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
			});
		}

		// Presses "OK" (or, when cancel is true, "Cancel") in the folder dialog.
		public static Timer FolderChooser(bool cancel)
		{
			return Answer(dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == (cancel ? "Cancel" : "OK")).PerformClick());
		}
	}
}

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
		readonly Timer m_timer = new Timer() { Interval = 100 };
		public readonly List<string> Texts = new List<string>();
		public readonly List<Form> Closed = new List<Form>();

		public MessageBoxCloser(Type dialogType = null)
		{
			m_timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || f.GetType() == dialogType).ToArray())
				{
					FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
					Closed.Add(box);
					box.Close();
				}
			};
			m_timer.Start();
		}

		public void Dispose() { m_timer.Dispose(); }
	}

	// Answers the file and folder dialogs as a user would.
	static class DialogAnswers
	{
		// Fills the file name into the open-file dialog and presses "Open".
		public static Timer FileChooser(string path)
		{
			Timer timer = new Timer() { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToArray())
				{
					dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox)).Text = path;
					dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
				}
			};
			timer.Start();
			return timer;
		}

		// Presses "OK" (or, when cancel is true, "Cancel") in the folder dialog.
		public static Timer FolderChooser(bool cancel)
		{
			Timer timer = new Timer() { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToArray())
					dialog.Controls.OfType<Button>().Single(b => b.Text == (cancel ? "Cancel" : "OK")).PerformClick();
			};
			timer.Start();
			return timer;
		}
	}
}

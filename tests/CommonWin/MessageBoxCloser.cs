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
}

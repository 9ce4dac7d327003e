using Common.Logging.LogDataObjects;
using Common.Logging.LogWriters;

namespace CommonWin.Logging.LogWriters
{
	/// <summary>
	/// Log writer that shows the lines in a <see cref="WindowLogWriterForm"/>, opened at the first line.
	/// </summary>
	public class WindowLogWriter : LogWriterBase
	{
		private WindowLogWriterForm m_form = null;

		public WindowLogWriter()
		{
		}

		public override bool Write(LogData data)
		{
			// The form is created on the first line. It is created again after OnFormClosed clears
			// the reference.
			if (m_form == null)
			{
				m_form = new WindowLogWriterForm(this);
				m_form.Show();
			}
			m_form.Write(data.MessageFromFormatter);
			return true;
		}

		/// <summary>
		/// Each line is its own list box item, so a line break needs no output.
		/// </summary>
		public override bool WriteNL()
		{
			return true;
		}

		public override bool WriteNL(Common.Logging.Logs.Severity severity)
		{
			return WriteNL();
		}

		/// <summary>
		/// The form was closed: the next line opens a new one.
		/// </summary>
		public void OnFormClosed()
		{
			m_form = null;
		}
	}
}

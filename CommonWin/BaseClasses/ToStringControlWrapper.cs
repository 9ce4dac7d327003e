using System.Windows.Forms;

namespace CommonWin.BaseClasses
{
	/// <summary>
	/// Wraps a control so that lists show it by its text (its name when it has none).
	/// </summary>
	public class ToStringControlWrapper
	{
		private Control m_control;

		public ToStringControlWrapper(Control control)
		{
			m_control = control;
		}

		public Control TheControl
		{
			get { return m_control; }
		}

		/// <summary>
		/// Returns an empty string when no control is wrapped, and falls back to the control's Name
		/// when its Text is null or empty.
		/// </summary>
		public override string ToString()
		{
			if (m_control == null) return "";
			return (m_control.Text != null && m_control.Text.Length > 0) ? m_control.Text : m_control.Name;
		}
	}
}

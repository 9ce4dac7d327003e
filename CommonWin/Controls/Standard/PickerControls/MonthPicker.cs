using System.ComponentModel;
using System.Windows.Forms;

using Common;
using Common.Util;

namespace CommonWin.Controls.Standard.PickerControls
{
	/// <summary>
	/// Summary description for MonthPicker.
	/// </summary>
	public class MonthPicker : EnumPickerBase
	{
		// ===============================================================
		public MonthPicker() : base(typeof (Months))
		{
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MonthPicker
			// 
			this.ResumeLayout(false);

		}
		#endregion
	}
}

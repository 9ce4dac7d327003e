using System.Windows.Forms;
using Common.Logging;
using Common.Util;

namespace CommonWin.Util
{
/// <summary>
/// Helper class for handling CheckBox controls.
/// </summary>
internal class CheckBoxHelper : HelperClassBase
{
	/// <summary>
	/// The the value of a given checkbox control as integer.
	/// 0 - Unchecked
	/// 1 - Checked
	/// </summary>
	/// <param name="ctl">The control that has to be checked. </param>
	/// <returns>The checkstate of the given control. 0 - Unchecked. 1 - Checked</returns>
	public static int CheckedAsInt(CheckBox ctl)
	{
		// A null control gives 0, the same as an unchecked box.
		int checkState = 0;
		if (ctl != null) {
			if (ctl.Checked) {
				checkState = 1;
			}
		} else {
			Logs.Dbg.Log("CheckBoxHelper", "CheckedAsInt", "No checkbox provided");
		}
		return (checkState);
	}


	/// <summary>
	/// Set the value of a given checkbox control.
	/// </summary>
	/// <param name="ctl">The control that has to be checked. </param>
	/// <param name="checkState">0 - Unchecked. 1 - Checked</param>
	public static void SetCheckedStateFromInt(CheckBox ctl, int checkState)
	{
		if (ctl != null) {
			// Only exactly 1 checks the box. Any other value, such as 2 or -1, unchecks it.
			ctl.Checked = (checkState == 1);
		} else {
			Logs.Dbg.Log("CheckBoxHelper", "SetCheckedStateFromInt", "No checkbox provided");
		}
	}
}
}

/*
 * Reads a text box's text as an int or a decimal by wrapping it in a Value and converting it.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using Common.Converter.Values;
using Common.Util;

namespace CommonWin.Util
{
/// <summary>
/// Helper class for text box related functionality
/// </summary>
public class TextBoxHelper : HelperClassBase
{
	/// <summary>
	/// Returns 0 when the control or its text is null, and logs a debug message when the control is
	/// null.
	/// </summary>
	public static int GetIntegerFrom(TextBox control)
	{
		int val = 0;
		if (control != null) {
			string amount = control.Text;
			if (amount != null) {
				Value v = new Value(amount);
				val = v.AsInt();
			}
		} else {
			Logs.Dbg.Log("TextBoxHelper", "GetIntegerFrom", "No control provided");
		}
		return (val);
	}

	/// <summary>
	/// Follows the same path as GetIntegerFrom but converts with AsDecimal.
	/// </summary>
	public static Decimal GetDecimalFrom(TextBox control)
	{
		decimal val = 0;
		if (control != null) {
			string amount = control.Text;
			if (amount != null) {
				Value v = new Value(amount);
				val = v.AsDecimal();
			}
		} else {
			Logs.Dbg.Log("TextBoxHelper", "GetDecimalFrom", "No control provided");
		}
		return (val);
	}
}
}

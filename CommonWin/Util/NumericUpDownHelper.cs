/*
 * Sets a NumericUpDown's value after clamping it into the control's Minimum to Maximum range, so
 * out-of-range input is pinned to the nearest limit rather than rejected by the control.
 */
using System.Windows.Forms;
using Common.Logging;
using Common.Util;

namespace CommonWin.Util
    {
    /// <summary>
    /// Summary description for NumericUpDownHelper.
    /// </summary>
    public class NumericUpDownHelper : HelperClassBase
        {
        public static void SetValue(NumericUpDown ctl, int val)
            {
            SetValue(ctl, (decimal)val);
            }

        public static void SetValue(NumericUpDown ctl, decimal val)
            {
            if (ctl != null)
                {
                // Clamping is needed because assigning Value outside the range throws
                // ArgumentOutOfRangeException; with Minimum 0 and Maximum 10, 15 becomes 10 and -3
                // becomes 0.
                if (val > ctl.Maximum)
                    val = ctl.Maximum;
                if (val < ctl.Minimum)
                    val = ctl.Minimum;

                ctl.Value = val;
                return;
                }

            Logs.Dbg.Log("NumericUpDownHelper", "SetValue", "No control provided");
            }
        } // end of class NumericUpDownHelper
    } // end of namespace CommonWin.Util

/*
 * Assigns a date to a DateTimePicker after clamping it into the control's MinDate to MaxDate
 * range, so the Value setter gets no out-of-range date. A null control is only logged.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Common.Util;
using Common.Logging.Logs;

#endregion // Using Directives

namespace CommonWin.Util
{
	public class DateTimePickerHelper : HelperClassBase
	{
		#region Public Methods

		public static void SetValue(DateTimePicker ctl, DateTime val)
		{
			if(ctl != null)
			{
				// A date beyond either limit is replaced by that limit before assignment.
				if(val > ctl.MaxDate)
				{
					val = ctl.MaxDate;
				}
				
				if(val < ctl.MinDate)
				{
					val = ctl.MinDate;
				}
				
				ctl.Value = val;
			}
			else
                Common.Logging.Logs.Dbg.Log("DateTimePickerHelper", "SetValue", "No control provided");
		}
		
		#endregion // Public Methods
	}
}

/*
 * A picker whose choices come from the DaysOfWeek enum; EnumPickerBase receives that type and
 * supplies all the behavior.
 */
using System.Windows.Forms;

using CommonWin.Controls;
using CommonWin.Controls.Standard.PickerControls;
using CommonWin.Forms;
using CommonWin.Util;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Logging.Logs;
using Common.Util;

namespace CommonWin.Controls.Standard.PickerControls
{
	public class DayOfWeekPicker : EnumPickerBase
	{
		public DayOfWeekPicker() : base(typeof(DaysOfWeek))
		{
		}
	}
}

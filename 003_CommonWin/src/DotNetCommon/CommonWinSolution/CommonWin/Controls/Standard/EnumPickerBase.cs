using System.Windows.Forms;

using CommonWin.Controls;
using CommonWin.Controls.Event;
using CommonWin.Controls.Standard.PickerControls;
using CommonWin.Forms;
using CommonWin.Util;
using Common.BaseClasses;
using Common.Collections;
using Common.Controls;
using Common.Logging;
using Common.Logging.Logs;
using Common.Util;
using Common.ValueRanges;

namespace CommonWin.Controls.Standard.PickerControls
{
	public class DayOfWeekPicker : EnumPickerBase
	{
		public DayOfWeekPicker() : base(typeof(DaysOfWeek))
		{
		}
	}
}

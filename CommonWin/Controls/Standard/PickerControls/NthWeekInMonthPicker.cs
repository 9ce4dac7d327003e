/*
 * An enum picker fixed to the NthWeekOfMonth enum through its base constructor.
 */
#region Using Directives


#endregion // Using Directives

namespace CommonWin.Controls.Standard.PickerControls
{
	public class NthWeekInMonthPicker : EnumPickerBase
	{
		#region Constructors

		public NthWeekInMonthPicker() : base(typeof(Common.Util.NthWeekOfMonth)) { }

        #endregion // Constructors
    }
}

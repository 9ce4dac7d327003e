namespace CommonWin.Controls.Standard.PickerControls
{
    /// <summary>
    /// Summary description for StatePicker.
    /// </summary>
    public class StatePicker : EnumPickerBase
	{
		/// <summary>
		/// Shows the values of Common.Util.States; the base class is given only the enum type.
		/// </summary>
		public StatePicker() : base(typeof(Common.Util.States)) {}
	}
    /// <summary>
    /// Summary description for CountryPicker.
    /// </summary>
    public class CountryPicker : EnumPickerBase
	{
		/// <summary>
		/// Same as StatePicker, but over Common.Util.Countries.
		/// </summary>
		public CountryPicker() : base(typeof(Common.Util.Countries)) {}
	}
}

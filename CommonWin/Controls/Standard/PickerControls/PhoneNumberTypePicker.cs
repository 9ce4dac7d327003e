namespace CommonWin.Controls.Standard.PickerControls
{
	/// <summary>
	/// Summary description for PhoneNumberTypePicker.
	/// </summary>
	public class PhoneNumberTypePicker : EnumPickerBase 
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="PhoneNumberTypePicker"/> class.
		/// </summary>
		public PhoneNumberTypePicker() : base(typeof(Common.Util.PhoneNumberType))
		{
		}
	}
}

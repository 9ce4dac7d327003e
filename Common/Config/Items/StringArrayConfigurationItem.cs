using System;

namespace Common.Config.Items
{
	/// <summary>
	/// Provide a configuration item for strings
	/// </summary>
	public class StringArrayConfigurationItem : ConfigurationItem
	{
		/// <summary>
		/// Both constructors set the item type to STRING_COLLECTION first and then the setting
		/// type, sub key and prefix; they differ only in the type of the sub key.
		/// </summary>
		public StringArrayConfigurationItem(string name, ConfigSettingType settingType, string subKey, string prefix) : base ( name )
		{
			SetItemType ( ConfigurationItem.ConfigItemType.STRING_COLLECTION );
			SetSettingType ( settingType );
			SetSubKey ( subKey );
			SetPrefix ( prefix );
		} // end ctor

		public StringArrayConfigurationItem ( string name, ConfigSettingType settingType, Common.BaseClasses.StringKeyMultipleKey subKey, string prefix ) : base ( name )
		{
			SetItemType ( ConfigurationItem.ConfigItemType.STRING_COLLECTION );
			SetSettingType ( settingType );
			SetSubKey ( subKey );
			SetPrefix ( prefix );
		} // end ctor

		public void SetValue(System.Array val)
		{
			SetStringCollectionValue ( val );
		} // end SetValue()

		public string[] GetValues()
		{
			return this.GetStringArrayValue ();
		} // end GetValues()

		/// <summary>
		/// Always true, so callers treat this item as holding several values.
		/// </summary>
		public override bool IsAnArray()
		{
			return true;
		} // end IsAnArray()
	} // end class StringArrayConfigurationItem
} // end namespace

using System;

namespace Common.Config.Items
{
	/// <summary>
	/// Provide a configuration item for a single string
	/// </summary>
	public class StringConfigurationItem : ConfigurationItem
	{
		/// <summary>
		/// The item type is set to STRING before the setting type, sub key, key name and default
		/// value.
		/// </summary>
		public StringConfigurationItem(string name, ConfigSettingType settingType, string subKey, string keyName, string defaultValue) : base ( name )
		{
			SetItemType ( ConfigurationItem.ConfigItemType.STRING );
			SetSettingType ( settingType );
			SetSubKey ( subKey );
			SetKeyName ( keyName );
			SetDefaultValue ( defaultValue );
		} // end ctor

		/// <summary>
		/// Runs the five-argument constructor first, then sets the configuration this item uses.
		/// </summary>
		public StringConfigurationItem(string name, ConfigSettingType settingType, string subKey, string keyName, string defaultValue, ConfigurationBase configurationToUse) : this ( name, settingType, subKey, keyName, defaultValue )
		{
			SetConfigurationToUse ( configurationToUse );
		} // end ctor

		public void SetValue(object val)
		{
			SetStringValue ( val );
		} // end SetValue()

		public string GetValue()
		{
			return GetStringValue ();
		} // end GetValue()
	} // end class StringConfigurationItem
} // end namespace

using System;

namespace Common.Config.Items
{
	/// <summary>
	/// Provide a configuration item for ints
	/// </summary>
	public class IntArrayConfigurationItem : ConfigurationItem
	{
		/// <summary>
		/// Both constructors fix the type to INT_COLLECTION; they differ only in whether the sub
		/// key is a string or a StringKeyMultipleKey.
		/// </summary>
		public IntArrayConfigurationItem(string name, ConfigSettingType settingType, string subKey, string prefix) : base ( name )
		{
			SetItemType ( ConfigurationItem.ConfigItemType.INT_COLLECTION );
			SetSettingType ( settingType );
			SetSubKey ( subKey );
			SetPrefix ( prefix );
		} // end ctor

		public IntArrayConfigurationItem ( string name, ConfigSettingType settingType, Common.BaseClasses.StringKeyMultipleKey subKey, string prefix ) : base ( name )
		{
			SetItemType ( ConfigurationItem.ConfigItemType.INT_COLLECTION );
			SetSettingType ( settingType );
			SetSubKey ( subKey );
			SetPrefix ( prefix );
		} // end ctor

		/// <summary>
		/// Takes any System.Array; converting elements to ints is left to SetIntCollectionValue.
		/// </summary>
		public void SetValue(System.Array val)
		{
			SetIntCollectionValue ( val );
		} // end SetValue()

		public int[] GetValues()
		{
			return this.GetIntArrayValue ();
		} // end GetValues()

		/// <summary>
		/// Always true, because this item holds a collection of ints.
		/// </summary>
		public override bool IsAnArray()
		{
			return true;
		} // end IsAnArray()

		
		#region Dump() method
		/// <summary>
		/// Dump this object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string retVal = base.Dump ( indenter, prefix );
			indenter.Indent ();
			indenter.UnIndent ();

			return retVal;
		} // end Dump()
		#endregion
	} // end class IntArrayConfigurationItem
} // end namespace

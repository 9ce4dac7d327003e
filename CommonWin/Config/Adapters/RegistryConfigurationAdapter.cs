/*
 * Stores configuration values in the registry under either the local-machine or the current-user
 * hive. Every subKey is placed below a per-product path built by GetFullSubKey. Each Get, Set and
 * Remove override hands that path and the value name to RegistryHelper, and IsReadOnly reports
 * false so callers may write.
 */
namespace CommonWin.Config.Adapters
{
    public class RegistryConfigurationAdapter : Common.Config.Adapters.ConfigurationAdapterBase
	{
		public RegistryConfigurationAdapter() : base() {}

        /// <summary>
        /// Builds "Software/" + the camel-cased product name + "/" + subKey. When EmptyString
        /// reports the product name empty, "UnknownProductName" is used instead, so subKey
        /// "Settings" then becomes "Software/UnknownProductName/Settings".
        /// </summary>
        protected override string GetFullSubKey(string subKey)
		{
			string result = "Software/";
			string productName = CommonWin.Util.ApplicationHelper.ProductName();
			if (!EmptyString(productName))
			{
				productName = Common.Util.StringHelper.GetCamelCasedVersionOf(productName, true);
				result += productName;
			}
			else
				result += "UnknownProductName";
			return result + "/" + subKey;
		}
		public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed)
		{
			return Common.Util.RegistryHelper.GetLocalMachineKeyData(GetFullSubKey(subKey), keyName, ref existed);
		}
		public override void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			Common.Util.RegistryHelper.SetLocalMachineKeyData(GetFullSubKey(subKey), keyName, newValue);
		}
		public override void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow)
		{
			Common.Util.RegistryHelper.RemoveKeyData(Microsoft.Win32.Registry.LocalMachine, GetFullSubKey(subKey), keyName);
		}
		public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed)
		{
			return Common.Util.RegistryHelper.GetCurrentUserKeyData(GetFullSubKey(subKey), keyName, ref existed);
		}
		public override void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			Common.Util.RegistryHelper.SetCurrentUserKeyData(GetFullSubKey(subKey), keyName, newValue);
		}
		public override void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow)
		{
			Common.Util.RegistryHelper.RemoveKeyData(Microsoft.Win32.Registry.CurrentUser, GetFullSubKey(subKey), keyName);
		}
		public override bool IsReadOnly()
		{
			return false;
		}
	}
}

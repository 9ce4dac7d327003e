/*
 * Reads, writes and removes configuration values in the Windows registry by forwarding each call
 * to RegistryHelper. The LocalMachine methods use the LocalMachine hive and the CurrentUser
 * methods use CurrentUser.
 */
using Common.BaseClasses;
using Common.Logging.Logs;

namespace Common.Config.Adapters
{
	public class RegistryConfigurationAdapter : ConfigurationAdapterBase
	{
		public RegistryConfigurationAdapter() : base()
		{}

		/// <summary>
		/// existed is passed by reference and filled in by RegistryHelper.
		/// </summary>
		public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed)
		{
			return Common.Util.RegistryHelper.GetLocalMachineKeyData(subKey, keyName, ref existed);
		}

		/// <summary>
		/// persistNow is not passed on; the value goes straight to RegistryHelper. The same holds
		/// for the other set and remove methods.
		/// </summary>
		public override void SetLocalMachineKeyData(
			string subKey, string keyName, string newValue, bool persistNow)
		{
			Common.Util.RegistryHelper.SetLocalMachineKeyData(subKey, keyName, newValue);
		}

		public override void RemoveLocalMachineKeyData(
			string subKey, string keyName, bool persistNow)
		{
			Common.Util.RegistryHelper.RemoveKeyData(Microsoft.Win32.Registry.LocalMachine, subKey, keyName);
		}

		public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed)
		{
			return Common.Util.RegistryHelper.GetCurrentUserKeyData(subKey, keyName, ref existed);
		}

		public override void SetCurrentUserKeyData(
			string subKey, string keyName, string newValue, bool persistNow)
		{
			Common.Util.RegistryHelper.SetCurrentUserKeyData(subKey, keyName, newValue);
		}

		public override void RemoveCurrentUserKeyData(
			string subKey, string keyName, bool persistNow)
		{
			Common.Util.RegistryHelper.RemoveKeyData(Microsoft.Win32.Registry.CurrentUser, subKey, keyName);
		}
				
		/// <summary>
		/// Reports the adapter as writable, in line with the set and remove methods above.
		/// </summary>
		public override bool IsReadOnly()
		{ return false; }
		
		/// <summary>
		/// Adds nothing to the base dump; the Indent and UnIndent pair leaves the indenter at the
		/// level it had.
		/// </summary>
		public override string Dump( Common.BaseClasses.Indentation indenter, string prefix )
		{
			string d = base.Dump(indenter, prefix);
			indenter.Indent();

			indenter.UnIndent();
			return d;
		}
	}
}

/*
 * Configuration adapter with no backing store. Every lookup reports that the key did not exist and
 * returns null, and every set, remove, reset and reload call does nothing. It reports itself as
 * read-only and also as resettable and reloadable, since those operations have nothing to act on.
 */
using Common.BaseClasses;

namespace Common.Config.Adapters
{
	/// <summary>
	/// Summary description for AllDefaultsConfigurationAdapter.
	/// </summary>
	public class AllDefaultsConfigurationAdapter : ConfigurationAdapterBase
	{
		public AllDefaultsConfigurationAdapter()
		{
		}

		/// <summary>
		/// Clears existed and returns null for any subKey and keyName; the current-user getter
		/// below behaves the same way.
		/// </summary>
		public override string GetLocalMachineKeyData(string subKey, string keyName, 
			ref bool existed)
		{
			existed = false;

			return null;
		}

		public override void SetLocalMachineKeyData(string subKey, string keyName, 
			string newValue, bool persistNow)
		{
			// read only
		}

		public override void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow)
		{
			// read only
		}
		
		public override string GetCurrentUserKeyData(string subKey, string keyName, 
			ref bool existed)
		{
			existed = false;
			
			return null;
		}

		public override void SetCurrentUserKeyData(string subKey, string keyName, 
			string newValue, bool persistNow)
		{
			// read only
		}
		
		public override void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow)
		{
			// read only
		}

		/// <summary>
		/// Read-only matches the set and remove overrides, which discard the values they are given.
		/// </summary>
		public override bool IsReadOnly()
		{
			return true;
		}
		
		public override string Dump(Indentation indenter, string prefix)
		{
			string ret = base.Dump(indenter, prefix);

			indenter.Indent();

			indenter.UnIndent();

			return ret;
		}
		
		public override bool IsResettable()
		{
			return true;
		}

		public override void ResetAllValues()
		{
			// Do nothing
		}
		
		public override bool IsReLoadable()
		{
			return true;
		}
		
		public override void ReLoadAllValues()
		{
			// Do nothing
			// There are no underlying values, so nothing to read
		}	
	}
}

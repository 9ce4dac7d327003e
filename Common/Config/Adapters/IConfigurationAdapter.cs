using Common.Util;

namespace Common.Config.Adapters
{
	/// <summary>
	/// This is the basic interface used by ConfigurationBase to handle the reading and writing of
	/// actual setting values.  See the DataBaseConfigurationAdapter and XmlFileConfigurationAdapter for the
	/// two beginning references that you can use to create a new implementation of a 
	/// Configuration Adapter that does the work.<br></br>
	/// All Configuration Adapter implementations should be placed in the
	/// Configs.Adapters namespace since that is where the Factory looks for these objects
	/// </summary>
	public interface IConfigurationAdapter
	{
		/// <summary>
		/// Provides access to LHM registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="existed">indicates whether the key specified previously existed or not</param>
		/// <returns>the setting requested</returns>
		string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed);

		/// <summary>
		/// Provides access to LHM registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="newValue">the new data to set this registry entry to</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow);

		/// <summary>
		/// Removes the specified local machine registry entry
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow);

		/// <summary>
		/// Provides access to CU registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="existed">indicates whether the key specified previously existed or not</param>
		/// <returns>the setting requested</returns>
		string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed);

		/// <summary>
		/// Provides access to CU registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="newValue">the new data to set this registry entry to</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow);

		/// <summary>
		/// Removes the specified current user registry entry
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyName">the registry key for this entry</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow);

		/// <summary>
		/// Indicates whether this layer can provide settings or not
		/// </summary>
		/// <returns>true if this layer is read only</returns>
		bool IsReadOnly();

		/// <summary>
		/// Writes and/or Formats tables within any transactioning layer immediately instead of delayed
		/// </summary>
		void PersistAllNow();

		/// <summary>
		/// Indicates whether this layer can reset
		/// </summary>
		/// <returns>true if this layer can reset</returns>
		bool IsResettable();

		/// <summary>
		/// Resets the values managed through this layer to the default values
		/// </summary>
		void ResetAllValues();

		/// <summary>
		/// Indicates whether this layer can reload
		/// </summary>
		/// <returns>true if this layer can reload</returns>
		bool IsReLoadable();

		/// <summary>
		/// Reloads the values managed through this layer
		/// </summary>
		void ReLoadAllValues();

		/// <summary>
		/// Provides access to CU registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyNamePrefix">the prefix of the key name for this entry</param>
		/// <param name="collection">the collection of strings to provide access to</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void SetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow);

		/// <summary>
		/// Provides access to LM registry entries that are relevant for this application
		/// </summary>
		/// <param name="subKey">the registry subkey for this entry</param>
		/// <param name="keyNamePrefix">the prefix of the key name for this entry</param>
		/// <param name="collection">the collection of strings to provide access to</param>
		/// <param name="persistNow">Indicates to persist this immediately instead of later</param>
		void SetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow);
	}
}

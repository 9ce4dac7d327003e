using Common.Util;
using Common.Config.Adapters;
using Common.BaseClasses;
using Common.Logging;
using Common.Config.Adapters.AdapterFactories;
using Common.Definitions;
using Common.Converter.Values;
namespace Common.Config
{
	/// <summary>
	/// Summary description for ConfigurationBase.
	/// </summary>
	public class ConfigurationBase : BaseClass
	{
		/// <summary>
		/// Flag indicating whether or not to delay persisting configuration values for efficiency
		/// Delayed persistance should only be used if you are sure that all necessary information 
		/// gets persisted before destruction or if the interface used actually cannot persist, 
		/// example Database Adapter
		/// </summary>
		private bool m_useDelayedPersistance = false;

		/// <summary>
		/// Make sure we provide log a message if we don't have an adapter... only do it once
		/// </summary>
		private bool m_firstMsg = true;

		/// <summary>
		/// The interface that we will use to read/write the information
		/// </summary>
		private IConfigurationAdapter m_interface = ConfigurationDefinitions.CONFIGURATION_INTERFACE;

		/// <summary>
		/// Keeps the adapter taken from ConfigurationDefinitions.CONFIGURATION_INTERFACE by the
		/// field initializer.
		/// </summary>
		public ConfigurationBase() : base()
		{
		}

		public ConfigurationBase( IConfigurationAdapter adapter )
		{
			// InstanceSetInterface is virtual, so an override in a derived class runs here, before
			// that class's constructor body has run. It replaces the adapter set by the field
			// initializer.
			InstanceSetInterface( adapter );
		}
		
		/// <summary>
		/// Give the configuration the "read/writing" interface to it's storage/retrieval
		/// </summary>
		/// <param name="inter">The bread and butter</param>
		public virtual void InstanceSetInterface( IConfigurationAdapter inter )
		{
			Logs.Dbg.Log( inter, "Configuration", "SetInterface", "No interface provided" );
			// Null is accepted and stored. After that, every getter returns its default, setters
			// and removals do nothing, and the first such call logs once.
			m_interface = inter;
		}

		/// <summary>
		/// Get the "read/writing" interface used for storage/retrieval
		/// </summary>
		/// <returns>The adapter currently in use</returns>
		public virtual IConfigurationAdapter InstanceGetInterface()
		{
			return m_interface;
		}

		/// <summary>
		/// Turn delayed persistance of configuration values on or off
		/// </summary>
		/// <param name="useDelayedPersistance">True to delay persisting values</param>
		public void InstanceSetDelayedPersistance( bool useDelayedPersistance )
		{
			// Only affects later calls. Values written while delayed stay unpersisted until
			// InstancePersistAllNow is called or they are persisted some other way.
			m_useDelayedPersistance = useDelayedPersistance;
		}

		/// <summary>
		/// Finally, a purpose for this class!
		/// Get the current users setting/value as stored by the custom interface
		/// current User key is prefered, then Local machine, then if unavailable, create the default local machine
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="defaultValue">Value assigned if this is the first time this setting is read</param>
		/// <returns>The value of the key from the adapter or the default value</returns>
		public string InstanceGetBestKeyData( string subKey, string keyName, string defaultValue )
		{
			string result = defaultValue;

			if ( m_interface != null )
			{
				bool valid = false;
				// The user level is tried first and the same valid flag is reused for the machine
				// lookup. Whatever the user level returns while valid is passed back as is,
				// including null.
				result = m_interface.GetCurrentUserKeyData( subKey, keyName, ref valid );
				if ( !valid )
				{
					result = m_interface.GetLocalMachineKeyData( subKey, keyName, ref valid );
					if ( !valid )
					{
						//
						// Set the default because we were not able to re-adjust it to system wide defaults
						//
						if ( !m_interface.IsReadOnly() )
						{
							// On a read-only adapter nothing is stored, so every later read misses
							// again and falls back to the default again.
							m_interface.SetLocalMachineKeyData( subKey, keyName, defaultValue, !m_useDelayedPersistance );
						}
						// Storing the default at machine level does not change the result. The
						// caller always gets defaultValue here, whether or not the adapter is
						// read-only.
						result = defaultValue;
					}
					//
					// Add a user key data because we got our value from local machine
					//
					if ( !m_interface.IsReadOnly() )
					{
						// This runs both when the machine level had the value and when the default
						// was used. Either way the value gets copied to the user level, so the
						// next read stops at the first lookup.
						m_interface.SetCurrentUserKeyData( subKey, keyName, result, !m_useDelayedPersistance );
					}
				}
			}
			else if ( m_firstMsg )
			{
				// m_firstMsg is shared by every method on this instance. Only the first problem
				// reported by any of them is logged; later ones stay silent, even if they are a
				// different kind of problem.
				Logs.FallbackLog.Log( true, "Configuration", "GetBestKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}

			return result;
		}

		/// <summary>
		/// Get the current users setting/value as stored by the custom interface
		/// current User key is prefered, then Local machine, then if unavailable, create the default local machine
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="defaultValue">Value assigned if this is the first time this setting is read</param>
		/// <returns>The value of the key from the adapter or the default value</returns>
		public int InstanceGetBestKeyDataInt( string subKey, string keyName, int defaultValue )
		{
			int result = defaultValue;
			// The int default goes through the string path as its decimal text. With default 5 and
			// no stored key anywhere, "5" is stored and returned, then parsed back to 5 by
			// Value.AsInt.
			string defaultData = this.InstanceGetBestKeyData(subKey, keyName, defaultValue.ToString() );
			if ( defaultData != null )
			{
				// A null string keeps the int default. Any other text is converted by Value.AsInt.
				result = new Value(defaultData).AsInt();
			}
			return result;
		}
		
		/// <summary>
		/// Get through to the configuration adapter
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="defaultValue">Value assigned if this is the first time this setting is read</param>
		/// <returns>The setting specified</returns>
		/// <remarks>If the setting does not exist, the default value is assigned</remarks>
		public string InstanceGetLocalMachineKeyData( string subKey, string keyName, string defaultValue )
		{
			string result = defaultValue;

			if ( m_interface != null )
			{
				bool valid = false;
				// Only the machine level is consulted here. A user-level value for the same key is
				// never looked at.
				result = m_interface.GetLocalMachineKeyData( subKey, keyName, ref valid );
				if ( !valid )
				{
					//
					// Set the default because it was the first time the configuration was loaded
					//
					if ( !m_interface.IsReadOnly() )
					{
						// The default is only written when the key was missing and the adapter is
						// writable. An existing value is never overwritten by a read.
						m_interface.SetLocalMachineKeyData( subKey, keyName, defaultValue, !m_useDelayedPersistance );
					}
					result = defaultValue;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "GetLocalMachineKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}

			return result;
		}

		/// <summary>
		/// Get the integer representation of a local machine setting value
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="defaultValue">Value assigned if this is the first time this setting is read</param>
		/// <returns>Integer representation of the value</returns>
		public int InstanceGetLocalMachineKeyDataInt( string subKey, string keyName, int defaultValue )
		{
			int result = defaultValue;
			string data = this.InstanceGetLocalMachineKeyData( subKey, keyName, defaultValue.ToString() );
			if ( data != null )
			{
				// A null string keeps the int default. Any other text is converted by Value.AsInt.
				result = new Value(data).AsInt();
			}
			return result;
		}

		/// <summary>
		/// Set a *machine level* registry key value.
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="newValue">New value to try to assign to the key</param>
		public void InstanceSetLocalMachineKeyData( string subKey, string keyName, string newValue )
		{
			// persistNow is the inverse of the delayed flag, so with delayed persistence on the
			// write waits for InstancePersistAllNow.
			this.InstanceSetLocalMachineKeyData( subKey, keyName, newValue, !m_useDelayedPersistance );
		}
		
		/// <summary>
		/// Set a *machine level* registry key value.
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="newValue">New value to try to assign to the key</param>
		/// <param name="persistNow">Set to true to save setting immediately in all adapters</param>
		public void InstanceSetLocalMachineKeyData( string subKey, string keyName, string newValue, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					// Read-only adapters are skipped silently once m_firstMsg has already been
					// cleared by any earlier call.
					m_interface.SetLocalMachineKeyData( subKey, keyName, newValue, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "SetLocalMachineKeyData", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "SetLocalMachineKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}

		/// <summary>
		/// Get a *user specific* registry key value.  This will only
		/// retrieve settings explicitly set by the user
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="defaultValue">Default setting if the config doesn't have this entry yet</param>
		/// <returns>Value of the setting, else the defaultValue if not set</returns>
		public string InstanceGetCurrentUserKeyData( string subKey, string keyName, string defaultValue )
		{
			string result = defaultValue;

			if ( m_interface != null )
			{
				bool valid = false;
				result = m_interface.GetCurrentUserKeyData( subKey, keyName, ref valid );
				if ( !valid )
				{
					if ( !m_interface.IsReadOnly() )
					{
						// A missing user key is filled with the default. After that it counts as
						// explicitly set and will be found by the user-first lookups.
						m_interface.SetCurrentUserKeyData( subKey, keyName, defaultValue, !m_useDelayedPersistance );
					}
					result = defaultValue;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "GetCurrentUserKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}

			return result;
		}
		
		/// <summary>
		/// Get a *per user* registry key value as an integer
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config setting</param>
		/// <param name="defaultValue">Default setting to use if the setting doesn't exist yet</param>
		/// <returns>Value of the setting if it exists, else the defaultValue</returns>
		public int InstanceGetCurrentUserKeyDataInt( string subKey, string keyName, int defaultValue )
		{
			int result = defaultValue;
			string data = this.InstanceGetCurrentUserKeyData( subKey, keyName, defaultValue.ToString() );
			if ( data != null )
			{
				// A null string keeps the int default. Any other text is converted by Value.AsInt.
				result = new Value(data).AsInt();
			}
			return result;
		}
		
		/// <summary>
		/// Set a *current user* registry key value
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="newValue">New value to try to assign to the key</param>
		public void InstanceSetCurrentUserKeyData( string subKey, string keyName, string newValue )
		{
			// persistNow is the inverse of the delayed flag, so with delayed persistence on the
			// write waits for InstancePersistAllNow.
			this.InstanceSetCurrentUserKeyData( subKey, keyName, newValue, !m_useDelayedPersistance );
		}
		
		/// <summary>
		/// Set a *current user* registry key value
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="newValue">New value to try to assign to the key</param>
		/// <param name="persistNow">Set to true to save config info immediately in all adapters</param>
		public void InstanceSetCurrentUserKeyData( string subKey, string keyName, string newValue, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					m_interface.SetCurrentUserKeyData( subKey, keyName, newValue, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "SetCurrentUserKeyData", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "SetCurrentUserKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}

		/// <summary>
		/// Remove a *current user* registry key
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		public void InstanceRemoveCurrentUserKeyData( string subKey, string keyName )
		{
			// Unlike the other two-argument overloads, this always persists immediately and
			// ignores the delayed persistence setting.
			this.InstanceRemoveCurrentUserKeyData( subKey, keyName, true );
		}
		
		/// <summary>
		/// Remove a *current user* registry key
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="persistNow">Set to true to save config info immediately in all adapters</param>
		public void InstanceRemoveCurrentUserKeyData( string subKey, string keyName, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					m_interface.RemoveCurrentUserKeyData( subKey, keyName, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "RemoveCurrentUserKeyData", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "RemoveCurrentUserKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}
		
		/// <summary>
		/// Remove a *Machine* registry key
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		public void InstanceRemoveLocalMachineKeyData( string subKey, string keyName )
		{
			this.InstanceRemoveLocalMachineKeyData( subKey, keyName, !m_useDelayedPersistance );
		}
		
		/// <summary>
		/// Remove a *Machine* registry key
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyName">Name of the config "value"</param>
		/// <param name="persistNow">Set to true to save config info immediately in all adapters</param>
		public void InstanceRemoveLocalMachineKeyData( string subKey, string keyName, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					m_interface.RemoveLocalMachineKeyData( subKey, keyName, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "RemoveLocalMachineKeyData", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "RemoveLocalMachineKeyData", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}

		/// <summary>
		/// Get a *user* collection of strings stored in the config file
		/// with names KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <returns>A string array, null if no values</returns>
		public string[] InstanceGetCurrentUserKeyDataCollection( string subKey, string keyNamePrefix )
		{
			string [] localCollection = null;
			string valueCountName = keyNamePrefix + "Count";

			// Reading the count through InstanceGetCurrentUserKeyData has a side effect: if the
			// count key is missing and the adapter is writable, "0" is stored under it.
			string valueCountString = InstanceGetCurrentUserKeyData(subKey, valueCountName, "0");
			int valueCount = new Value( valueCountString ).AsInt();
			// A count of zero or less yields null rather than an empty array.
			if ( valueCount > 0 )
			{
				localCollection = new string[valueCount];
				
				// Item keys are 1-based with no separator. For prefix "File" with FileCount = "2",
				// the keys read are "File1" and "File2", which go into slots 0 and 1.
				for( int x = 1; x <= valueCount; x++ )
				{
					string keyName = keyNamePrefix + x;
					// Each missing item is returned as "" and, on a writable adapter, also stored
					// as "". A count larger than the stored items therefore fills storage with
					// empty entries.
					localCollection[x - 1] = InstanceGetCurrentUserKeyData( subKey, keyName, "" );
				}
			}
			
			return localCollection;
		}
		
		/// <summary>
		/// Set the *user* collection of strings to store in the config file
		/// with names KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <param name="collection">The collection of strings to save</param>
		public void InstanceSetCurrentUserKeyDataCollection( string subKey, string keyNamePrefix, string[] collection )
		{
			this.InstanceSetCurrentUserKeyDataCollection( subKey, keyNamePrefix, collection, !m_useDelayedPersistance );
		}
		
		/// <summary>
		/// Save the *user* string collection to the selected adapter
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Name of the config key, it is appended with the index</param>
		/// <param name="collection">The collection to save</param>
		/// <param name="persistNow">Set to true to save config info immediately in all adapters</param>
		public void InstanceSetCurrentUserKeyDataCollection( string subKey, string keyNamePrefix, string[] collection, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					m_interface.SetCurrentUserKeyDataCollection( subKey, keyNamePrefix, collection, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "SetCurrentUserKeyDataCollection", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "SetCurrentUserKeyDataCollection", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}

		/// <summary>
		/// Get a *local machine* collection of strings stored in the config file
		/// with names KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <returns>A string array, null if no values</returns>
		public string[] InstanceGetLocalMachineKeyDataCollection( string subKey, string keyNamePrefix )
		{
			string [] localCollection = null;
			string valueCountName = keyNamePrefix + "Count";

			string valueCountString = InstanceGetLocalMachineKeyData(subKey, valueCountName, "0");
			int valueCount = new Value( valueCountString ).AsInt();
			// A count of zero or less yields null rather than an empty array.
			if ( valueCount > 0 )
			{
				localCollection = new string[valueCount];
				
				for( int x = 1; x <= valueCount; x++ )
				{
					string keyName = keyNamePrefix + x;
					// Item keys are 1-based, as in the user collection. Missing items are returned
					// as "" and, if writable, stored as "" at machine level.
					localCollection[x - 1] = InstanceGetLocalMachineKeyData( subKey, keyName, "" );
				}
			}
			
			return localCollection;
		}
		
		/// <summary>
		/// Set the *local machine* collection of strings to store in the config file
		/// with names KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <param name="collection">The collection of strings to save</param>
		public void InstanceSetLocalMachineKeyDataCollection( string subKey, string keyNamePrefix, string[] collection )
		{
			this.InstanceSetLocalMachineKeyDataCollection( subKey, keyNamePrefix, collection, !m_useDelayedPersistance );
		}
		
		/// <summary>
		/// Set the *local machine* collection of strings to store in the config file
		/// with names KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <param name="collection">The collection of strings to save</param>
		/// <param name="persistNow">Set to true to save config info immediately in all adapters</param>
		public void InstanceSetLocalMachineKeyDataCollection( string subKey, string keyNamePrefix, string[] collection, bool persistNow )
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					m_interface.SetLocalMachineKeyDataCollection( subKey, keyNamePrefix, collection, persistNow );
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "SetLocalMachineKeyDataCollection", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "SetLocalMachineKeyDataCollection", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}

		/// <summary>
		/// Get the *best* collection of strings stored in the config file
		/// with name KeyName{Count} is the count.  The key name arguments are "." delimited
		/// </summary>
		/// <param name="subKey">"Path" to the configuration file/data area</param>
		/// <param name="keyNamePrefix">Prefix of the config setting, KeyName + number is appended to the name for retrieval</param>
		/// <returns>A string array, null if no value</returns>
		public string[] InstanceGetBestKeyDataCollection( string subKey, string keyNamePrefix )
		{
			// Only the validity of the two count lookups is used here; their returned strings are
			// discarded. The actual items are read again through the collection getters below.
			string [] bestCollection = null;
			bool valid = false;
			bool useUserCollection = true;

			if ( m_interface != null )
			{
				string valueCountName = keyNamePrefix + "Count";
			
				// search first in user prefs
				m_interface.GetCurrentUserKeyData( subKey, valueCountName, ref valid );
				if ( !valid )
				{
					useUserCollection = false;
					
					// search in machine specific version
					m_interface.GetLocalMachineKeyData( subKey, valueCountName, ref valid );
					if ( !valid )
					{
						//
						// Create a default empty collection
						//
						if ( !m_interface.IsReadOnly() )
						{
							// A missing count is created as "0" at machine level, so later machine
							// lookups find an empty collection. The valid flag stays false for
							// this call.
							m_interface.SetLocalMachineKeyData( subKey, valueCountName, "0", !m_useDelayedPersistance );
						}
					}
				}
				
				// valid is true only if a user or machine count key existed. When neither did, the
				// method returns null even though a count of "0" may just have been stored at
				// machine level.
				if ( valid )
				{
					if ( useUserCollection )
					{
						bestCollection = this.InstanceGetCurrentUserKeyDataCollection( subKey, keyNamePrefix );
					}
					else
					{
						bestCollection = this.InstanceGetLocalMachineKeyDataCollection( subKey, keyNamePrefix );
						// A collection found only at machine level is copied to the user level, so
						// the next call takes the user branch. This uses the delayed persistence
						// setting.
						this.InstanceSetCurrentUserKeyDataCollection( subKey, keyNamePrefix, bestCollection );
					}
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "GetBestKeyDataCollection", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
			
			return bestCollection;
		}
		
		/// <summary>
		/// Save all uncommited key/value pairs.  This should be called before an application shutdown
		/// or object termination for all uncommitted user settings to be saved.
		/// </summary>
		public void InstancePersistAllNow()
		{
			if ( m_interface != null )
			{
				if ( !m_interface.IsReadOnly() )
				{
					// Needed when delayed persistence is on; otherwise writes made with persistNow
					// false may never reach storage. Read-only adapters are not asked to persist.
					m_interface.PersistAllNow();
				}
				else if ( m_firstMsg )
				{
					Logs.FallbackLog.Log( true, "Configuration", "PersistAllNow", "This method not supported by read-only interfaces" );
					m_firstMsg = false;
				}
			}
			else if ( m_firstMsg )
			{
				Logs.FallbackLog.Log( true, "Configuration", "PersistAllNow", "No ConfigurationAdapter defined, using default settings" );
				m_firstMsg = false;
			}
		}
		
		/// <summary>
		/// Preload the configuration settings if the adapter supports it.
		/// This way the settings are not loaded on demand, rather at once via InstancePrefLoadAllValues()
		/// </summary>
		public virtual void InstancePreLoadAllValues()
		{
		}
		
		/// <summary>
		/// Dump a textual representation of the state of this object
		/// </summary>
		/// <param name="indenter">Indentation control to use during the dump for nesting</param>
		/// <param name="prefix">Any labeling to put in front of the dump string to identify it in logs ( optional, pass null )</param>
		/// <returns>A textual representation of the state of the object</returns>
		public override string Dump( Indentation indenter, string prefix )
		{
			string output = base.Dump( indenter, prefix );
			// Indent and UnIndent must stay paired, or the nesting of any later dump output
			// shifts.
			indenter.Indent();
			output += LoggingHelper.Dump( indenter, m_interface, "Adapter" );
			output += LoggingHelper.Dump( indenter, m_useDelayedPersistance, "UseDelayedPersistance" );
			indenter.UnIndent();
			return output;
		}

		/// <summary>
		/// Remove the configuration from storage.
		/// This will also remove this object from the set of configurations if the object supports that operation.
		/// After removal, none of the calls should be made against this instance
		/// </summary>
		public virtual void RemoveConfiguration()
		{
		}

		/// <summary>
		/// Yay! Yet another "Yes" as a question.  Can we reset the current adapter's data
		/// and ignore any previous or custom changes
		/// </summary>
		/// <returns>Yes or no</returns>
		public bool InstanceIsResettable()
		{
			bool result = false;
			
			if ( m_interface != null )
			{
				// Without an adapter this reports false.
				result = m_interface.IsResettable();
			}

			return result;
		}

		/// <summary>
		/// Reset the information that is loaded and then reload it from disk
		/// This will discard all temporary changes, a pretty drastic move
		/// </summary>
		public void InstanceResetAllValues()
		{
			if ( m_interface != null )
			{
				// No read-only check and no log here. With no adapter the call does nothing.
				m_interface.ResetAllValues();
			}
		}

		/// <summary>
		/// Are configuration values available to be re-loaded from disk
		/// </summary>
		/// <returns>Yes if the user has a chance, no if the user is just hosed</returns>
		public bool InstanceIsReLoadable()
		{
			bool result = false;
			
			if ( m_interface != null )
			{
				// Without an adapter this reports false.
				result = m_interface.IsReLoadable();
			}

			return result;
		}

		/// <summary>
		/// Reload the configuration settings, discards temporary changes
		/// </summary>
		public void InstanceReLoadAllValues()
		{
			if ( m_interface != null )
			{
				// No read-only check and no log here. With no adapter the call does nothing.
				m_interface.ReLoadAllValues();
			}
		}
	}
}

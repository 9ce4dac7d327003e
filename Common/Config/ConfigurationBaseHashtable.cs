/*
 * Holds configuration objects in a keyed table and forwards current-user, local-machine and best
 * key data reads, writes and removals to the entry named by a key. Entries come in through Add,
 * which refuses empty keys and values that fail the ConfigurationBase check, or through the
 * AddConfiguration overloads, which go straight to the base table. Every forwarding method takes
 * the same steps: it stops on a null key, looks up and casts the entry, and calls the matching
 * Instance method only when an entry was found. Otherwise it returns null for strings and arrays,
 * or -1 for ints. PersistAllNow() and PreLoadAllValues() apply one step to the entries that
 * GetObjects returns.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging;

namespace Common.Config
{
	public class ConfigurationBaseHashtable : HashtableBase
	{
		public ConfigurationBaseHashtable()
		{
		}
		
		/// <summary>
		/// A null configuration returns before anything is stored. A non-null one goes straight to
		/// base.Add, so unlike the Add override below, this method does not test the key for
		/// emptiness or run the type check.
		/// </summary>
		public virtual void AddConfiguration(object key, ConfigurationBase obj)
		{
			Logs.Dbg.Log(obj, this, "Add", "No configuration provided");
			
			if (obj == null)
			{
				return;
			}
		
			Logs.Dbg.Log(obj, this, "Add", "No configuration provided");
			if (obj != null)
			{
				base.Add(key, (object)obj);
			}
		}
		
		/// <summary>
		/// An empty key returns early and a null adapter stores nothing. Otherwise the adapter is
		/// wrapped in a new SimpleConfiguration, which is stored through base.Add and so skips this
		/// class's Add override.
		/// </summary>
		public void AddConfiguration(object key, Adapters.IConfigurationAdapter adapter)
		{
			Logs.Dbg.Log(EmptyObject(key), this, "Add", "No key provided");
			if (EmptyObject(key))
			{
				return;
			}
		
			Logs.Dbg.Log(adapter, this, "Add", "No adapter provided");
			if (adapter != null)
			{
				base.Add(key, (object)(new SimpleConfiguration(adapter)));
			}
		}
		
		/// <summary>
		/// The key test comes first, so an empty key is refused even when obj would pass the
		/// ConfigurationBase check. The value is stored only when that check returns true.
		/// </summary>
		public override void Add(object key, object obj)
		{
			Logs.Dbg.Log(EmptyObject(key), this, "Add", "No key provided");
			if (EmptyObject(key))
			{
				return;
			}
		
			if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(ConfigurationBase), obj, true))
			{
				base.Add(key, obj);
			}
		}
		
		/// <summary>
		/// Copies Values straight into a ConfigurationBase array of Count slots, without the
		/// per-item check that GetObjects makes.
		/// </summary>
		public ConfigurationBase[] ToArray()
		{
			ConfigurationBase[] retValue = new ConfigurationBase[Count];
			Values.CopyTo(retValue, 0);
			return retValue;
		}
		
		public object[] GetKeys()
		{
			return HashtableHelper.GetKeys(this);
		}
	    
		/// <summary>
		/// Returns null when HashtableHelper.GetValues gives null. Otherwise it returns an array of
		/// the same length, in which a value that fails the check leaves its slot null.
		/// </summary>
		public ConfigurationBase[] GetObjects()
		{
			ConfigurationBase[] retValue = null;
				
			object[] tempValues = HashtableHelper.GetValues(this);
			if (tempValues != null)
			{
				retValue = new ConfigurationBase[tempValues.Length];
				for (int i = tempValues.Length, j = 0; j < i; j ++)
				{
					object tempObject = tempValues[j];
					if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "GetObjects", typeof(ConfigurationBase), tempObject, true))
					{
						retValue[j] = (ConfigurationBase)tempObject;
					}
				}
			}
			
			return retValue;
		}
		
		/// <summary>
		/// Hands the adapter to an entry that already exists. No entry is created for an unknown
		/// key, so the configuration must be added before this call can reach it.
		/// </summary>
		public void SetInterface(string configurationObjectKey, Adapters.IConfigurationAdapter inter)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetInterface", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			// The indexer result is cast to ConfigurationBase. When nothing is found, tempCB is
			// null and the forwarding call is skipped; every method below repeats this pattern.
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetInterface", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetInterface(inter);
			}
		}
		
		/// <summary>
		/// Sets the flag on the one entry named by the key. Other entries keep whatever setting
		/// they already have.
		/// </summary>
		public void SetDelayedPersistance(string configurationObjectKey, bool useDelayedPersistance)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetDelayedPersistance", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetDelayedPersistance", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetDelayedPersistance(useDelayedPersistance);
			}
		}
		
		/// <summary>
		/// Returns null both for a null key and for a key with no entry, and defaultValue is not
		/// used in either case. A caller therefore cannot tell these cases apart from an entry that
		/// itself returned null.
		/// </summary>
		public string GetBestKeyData(string configurationObjectKey, string subKey, string keyName, string defaultValue)
		{
			string retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetBestKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetBestKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetBestKeyData(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}


		/// <summary>
		/// Returns -1, not defaultValue, when the key is null or has no entry. For example, an
		/// unknown configurationObjectKey with defaultValue 5 gives -1, while a found entry decides
		/// the result itself.
		/// </summary>
		public int GetBestKeyDataInt(string configurationObjectKey, string subKey, string keyName, int defaultValue)
		{
			int retValue = -1;
			
			Logs.Dbg.Log(configurationObjectKey, this, "GetBestKeyDataInt", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetBestKeyDataInt", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetBestKeyDataInt(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}
		
		/// <summary>
		/// Same lookup as GetBestKeyData, forwarded to the entry's local-machine read, with the
		/// same null result for a null or unknown key.
		/// </summary>
		public string GetLocalMachineKeyData(string configurationObjectKey, string subKey, string keyName, string defaultValue)
		{
			string retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetLocalMachineKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetLocalMachineKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetLocalMachineKeyData(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}


		/// <summary>
		/// As with GetBestKeyDataInt, a null or unknown configurationObjectKey gives -1 whatever
		/// defaultValue is.
		/// </summary>
		public int GetLocalMachineKeyDataInt(string configurationObjectKey, string subKey, string keyName, int defaultValue)
		{
			int retValue = -1;
			
			Logs.Dbg.Log(configurationObjectKey, this, "GetLocalMachineKeyDataInt", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetLocalMachineKeyDataInt", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetLocalMachineKeyDataInt(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}


		/// <summary>
		/// Forwards to the entry's four-argument InstanceSetLocalMachineKeyData. For a null or
		/// unknown key, newValue is dropped and only the debug log call records it.
		/// </summary>
		public void SetLocalMachineKeyData(string configurationObjectKey, string subKey, string keyName, string newValue)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetLocalMachineKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetLocalMachineKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetLocalMachineKeyData(subKey, keyName, newValue);
			}
		}
		
		/// <summary>
		/// Same as the four-argument write, except that persistNow is passed unchanged to the
		/// entry's five-argument overload.
		/// </summary>
		public void SetLocalMachineKeyData(string configurationObjectKey, string subKey, string keyName, string newValue, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetLocalMachineKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetLocalMachineKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetLocalMachineKeyData(subKey, keyName, newValue, persistNow);
			}
		}
		
		/// <summary>
		/// Current-user counterpart of GetLocalMachineKeyData. It returns null for a null or
		/// unknown key.
		/// </summary>
		public string GetCurrentUserKeyData(string configurationObjectKey, string subKey, string keyName, string defaultValue)
		{
			string retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetCurrentUserKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetCurrentUserKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetCurrentUserKeyData(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}


		/// <summary>
		/// Like the other Int getters, returns -1 for a null or unknown key regardless of
		/// defaultValue.
		/// </summary>
		public int GetCurrentUserKeyDataInt(string configurationObjectKey, string subKey, string keyName, int defaultValue)
		{
			int retValue = -1;
			
			Logs.Dbg.Log(configurationObjectKey, this, "GetCurrentUserKeyDataInt", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetCurrentUserKeyDataInt", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetCurrentUserKeyDataInt(subKey, keyName, defaultValue);
			}
			
			return retValue;
		}


		/// <summary>
		/// Current-user write forwarded without persistNow. A null or unknown key drops newValue.
		/// </summary>
		public void SetCurrentUserKeyData(string configurationObjectKey, string subKey, string keyName, string newValue)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetCurrentUserKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetCurrentUserKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetCurrentUserKeyData(subKey, keyName, newValue);
			}
		}
		
		/// <summary>
		/// persistNow is passed unchanged to the entry's five-argument current-user write.
		/// </summary>
		public void SetCurrentUserKeyData(string configurationObjectKey, string subKey, string keyName, string newValue, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetCurrentUserKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetCurrentUserKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetCurrentUserKeyData(subKey, keyName, newValue, persistNow);
			}
		}
		
		/// <summary>
		/// Forwards the removal to the entry. When the key is null or unknown, nothing is removed
		/// and the void return reports nothing.
		/// </summary>
		public void RemoveCurrentUserKeyData(string configurationObjectKey, string subKey, string keyName)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "RemoveCurrentUserKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "RemoveCurrentUserKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceRemoveCurrentUserKeyData(subKey, keyName);
			}
		}
		
		/// <summary>
		/// Same as the three-argument removal, with persistNow passed through to the entry.
		/// </summary>
		public void RemoveCurrentUserKeyData(string configurationObjectKey, string subKey, string keyName, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "RemoveCurrentUserKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "RemoveCurrentUserKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceRemoveCurrentUserKeyData(subKey, keyName, persistNow);
			}
		}
		
		/// <summary>
		/// Local-machine removal forwarded to the entry. A null or unknown key does nothing.
		/// </summary>
		public void RemoveLocalMachineKeyData(string configurationObjectKey, string subKey, string keyName)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "RemoveLocalMachineKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "RemoveLocalMachineKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceRemoveLocalMachineKeyData(subKey, keyName);
			}
		}
		
		/// <summary>
		/// Local-machine removal with persistNow passed through unchanged.
		/// </summary>
		public void RemoveLocalMachineKeyData(string configurationObjectKey, string subKey, string keyName, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "RemoveLocalMachineKeyData", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "RemoveLocalMachineKeyData", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceRemoveLocalMachineKeyData(subKey, keyName, persistNow);
			}
		}
		
		/// <summary>
		/// Collections are addressed by keyNamePrefix instead of a single keyName. A null or
		/// unknown key gives a null array, not an empty one.
		/// </summary>
		public string[] GetCurrentUserKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix)
		{
			string[] retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetCurrentUserKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetCurrentUserKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetCurrentUserKeyDataCollection(subKey, keyNamePrefix);
			}
			
			return retValue;
		}


		/// <summary>
		/// Passes the whole collection array to the entry as it is. A null or unknown key leaves
		/// the stored data unchanged.
		/// </summary>
		public void SetCurrentUserKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix, string[] collection)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetCurrentUserKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetCurrentUserKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetCurrentUserKeyDataCollection(subKey, keyNamePrefix, collection);
			}
		}
		
		/// <summary>
		/// Same as the four-argument collection write, with persistNow forwarded.
		/// </summary>
		public void SetCurrentUserKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetCurrentUserKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetCurrentUserKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetCurrentUserKeyDataCollection(subKey, keyNamePrefix, collection, persistNow);
			}
		}
		
		/// <summary>
		/// Local-machine collection read. It returns null for a null or unknown key.
		/// </summary>
		public string[] GetLocalMachineKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix)
		{
			string[] retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetLocalMachineKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetLocalMachineKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetLocalMachineKeyDataCollection(subKey, keyNamePrefix);
			}
			
			return retValue;
		}


		/// <summary>
		/// Local-machine collection write forwarded without persistNow.
		/// </summary>
		public void SetLocalMachineKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix, string[] collection)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetLocalMachineKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetLocalMachineKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetLocalMachineKeyDataCollection(subKey, keyNamePrefix, collection);
			}
		}
		
		/// <summary>
		/// Local-machine collection write with persistNow forwarded unchanged.
		/// </summary>
		public void SetLocalMachineKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "SetLocalMachineKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "SetLocalMachineKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstanceSetLocalMachineKeyDataCollection(subKey, keyNamePrefix, collection, persistNow);
			}
		}
		
		/// <summary>
		/// Best collection read, following the same null rules as the other collection getters.
		/// </summary>
		public string[] GetBestKeyDataCollection(string configurationObjectKey, string subKey, string keyNamePrefix)
		{
			string[] retValue = null;
		
			Logs.Dbg.Log(configurationObjectKey, this, "GetBestKeyDataCollection", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return retValue;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "GetBestKeyDataCollection", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				retValue = tempCB.InstanceGetBestKeyDataCollection(subKey, keyNamePrefix);
			}
			
			return retValue;
		}
		
		/// <summary>
		/// Persists the single entry named by the key, and does nothing for a null or unknown key.
		/// </summary>
		public virtual void PersistAllNow(string configurationObjectKey)
		{
			Logs.Dbg.Log(configurationObjectKey, this, "PersistAllNow", "No config object key provided");
			
			if (configurationObjectKey == null)
			{
				return;
			}
		
			ConfigurationBase tempCB = (ConfigurationBase)this[configurationObjectKey];
			Logs.Dbg.Log(tempCB, this, "PersistAllNow", "No ConfigurationBase found for '" + configurationObjectKey + "'");
			if (tempCB != null)
			{
				tempCB.InstancePersistAllNow();
			}
		}
		
		/// <summary>
		/// Calls InstancePersistAllNow on each element of GetObjects, in the order that array holds
		/// them. An empty table or a null result does nothing.
		/// </summary>
		public virtual void PersistAllNow()
		{
			ConfigurationBase[] cbObjects = GetObjects();
			if (cbObjects != null)
			{
				foreach (ConfigurationBase tempCB in cbObjects)
				{
					tempCB.InstancePersistAllNow();
				}
			}
		}
		
		/// <summary>
		/// Walks the same GetObjects array as PersistAllNow() and asks each entry to preload its
		/// values.
		/// </summary>
		public virtual void PreLoadAllValues()
		{
			ConfigurationBase[] cbObjects = GetObjects();
			if (cbObjects != null)
			{
				foreach (ConfigurationBase tempCB in cbObjects)
				{
					tempCB.InstancePreLoadAllValues();
				}
			}
		}
		
		/// <summary>
		/// Returns the base dump text unchanged. The paired Indent and UnIndent calls leave the
		/// indenter at the level where it started.
		/// </summary>
		public override string Dump(Indentation indenter, string prefix)
		{
			string retValue = base.Dump(indenter, prefix);
		
			indenter.Indent();
			indenter.UnIndent();
		
			return retValue;
		}
	}
}

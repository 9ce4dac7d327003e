using System;

using Common.Config.Items;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Config
{
	/// <summary>
	/// Provides a single interface to a group of Named Configuration Item Sets, that encapsulates the
	/// details of using the Named Configuration system and allows for easier method of using it.
	/// </summary>
	public class NamedConfigurationItemSetSet : HashtableBase
	{
		/// <summary>
		/// Only types deriving from NamedConfigurationItemSet are stored here. It stays null if no
		/// valid type was ever given.
		/// </summary>
		private Type m_itemSetType;
		private NamedConfigurationSet m_configs;

		/// <summary> Initalizes a new instance of the NamedConfigutionItemSetSet class </summary>
		/// <param name="itemSetType">the type of item sets to dynamically create to hold the configuration information</param>
		public NamedConfigurationItemSetSet(Type itemSetType)
		{
			// The item set type must be set before PreLoadAllValues, which builds an item set for
			// every name already recorded.
			SetItemSetType(itemSetType);
			m_configs      = new NamedConfigurationSet();
			PreLoadAllValues();
		}

		/// <summary> Initalizes a new instance of the NamedConfigutionItemSetSet class </summary>
		/// <param name="itemSetType">the type of item sets to dynamically create to hold the configuration information</param>
		/// <param name="storagePath">the location to store everything</param>
		public NamedConfigurationItemSetSet(Type itemSetType, string storagePath)
		{
			SetItemSetType(itemSetType);
			m_configs      = new NamedConfigurationSet(storagePath);
			PreLoadAllValues();
		}

		/// <summary> Initalizes a new instance of the NamedConfigutionItemSetSet class </summary>
		/// <param name="itemSetType">the type of item sets to dynamically create to hold the configuration information</param>
		/// <param name="masterConfiguration">the master config to use to store everything within</param>
		public NamedConfigurationItemSetSet(Type itemSetType, ConfigurationBase masterConfiguration)
		{
			SetItemSetType(itemSetType);
			m_configs      = new NamedConfigurationSet(masterConfiguration);
			PreLoadAllValues();
		}

		/// <summary>
		/// Retrieves the names of all of the item sets
		/// </summary>
		public string[] Names
		{
			get { return m_configs.ConfigurationNames; }
		}

		/// <summary>
		/// Retrieves the index of the SELECTED item set and sets the SELECTED item set to the specified index
		/// </summary>
		public int SelectedIndex
		{
			// The index comes from the configuration set's own ordering, not from this table.
			get { return m_configs.IndexOfKey(SelectedName); }
			set { m_configs.SelectedConfigurationIndex = value; }
		}

		/// <summary>
		/// Retrieves the SELECTED item set up and provides it - WHOA: since the selected item could get deleted in the meantime
		/// this may return a null item at some point if you 'hold on to it' too long.
		/// It sees it and SetsIt as well
		/// </summary>
		public NamedConfigurationItemSet SelectedItemSet
		{
			// Getting the selected set creates it when missing, since GetItemSet adds unknown
			// names.
			get { return (NamedConfigurationItemSet) GetItemSet(SelectedName); }
			set 
			{
				Logs.Dbg.Log(value, this, "SelectedItemSet", "No value provided");
				// Null or other values leave the selection unchanged; the selection is held by
				// name only.
				if (value is NamedConfigurationItemSet)
				{
					SelectedName = value.Name;
				}
			}
		}

		/// <summary>
		/// Indicates whether to physically delete a configuration item set's file when the set is deleted
		/// </summary>
		public bool DeleteFileWhenConfigurationRemoved
		{
			set { m_configs.DeleteFileWhenConfigurationRemoved = value; }
		}

		/// <summary>Retrieves/sets the name of the SELECTED set</summary>
		public string SelectedName
		{
			get { return m_configs.SelectedName; }
			set { m_configs.SelectedName = value; }
		}

		/// <summary>Sets the type of item set to dynamically create when necessary</summary>
		/// <param name="typeOfItemSet">the type of item set to create as necessary.</param>
		protected virtual void SetItemSetType(Type typeOfItemSet)
		{
			Logs.Dbg.Log(typeOfItemSet, this, "SetItemSetType", "No type provided");

			// A null type is ignored, and any earlier type is kept.
			if (typeOfItemSet is Type)
			{
				if (TypeHelper.IsTypeOf(typeOfItemSet, typeof(NamedConfigurationItemSet)))
				{
					// A ok, ok to store this
					m_itemSetType = typeOfItemSet;
				}
				else
				{
					Logs.Dbg.Log(this, "SetItemSetType", "The type being set doesn't inherit from NamedConfigurationItemSet, so the request was ignored");
				}
			}
		}

		/// <summary>
		/// Creates a new item set - by default this uses the type SetItemSetType was given.
		/// Override this to customize this functionality
		/// </summary>
		/// <param name="name">the name of the item set to create</param>
		/// <returns></returns>
		protected virtual NamedConfigurationItemSet CreateNewItemSet(string name)
		{
			NamedConfigurationItemSet ret = null;

			try
			{
				// The constructor gets (name, name, configuration), and the configuration is
				// fetched or created in the set for that name. Any failure is logged and null
				// returned.
				ret = (NamedConfigurationItemSet) TypeHelper.Construct(m_itemSetType, new object[]{name, name, m_configs.GetConfiguration(name)});
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError(this, "CreateNewItemSet", e);
			}
			return ret;
		}

		/// <summary>Adds a specialized ConfigurationItemSet</summary>
		/// <param name="name">the name for which this item set will be referred to</param>
		/// <param name="obj">the item set to add</param>
		public virtual void AddConfigurationItemSet(string name, ConfigurationItemSet obj)
		{
			Logs.Dbg.Log(EmptyObject(name), this, "AddConfigurationItemSet", "No name provided");

			if (! EmptyObject(name))
			{
				Logs.Dbg.Log(obj, this, "AddConfigurationItemSet", "No item set provided");
				
				if (obj != null)
				{
					// base.Add skips the type checks of Add(object, object), and no configuration
					// is registered in the set for this name.
					base.Add(name, obj);
				}
			}
		}

		/// <summary>
		/// Adds a specialized configuration item set by name, if necessary this will poll the configurations for the data
		/// necessary to construct the object.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public virtual ConfigurationItemSet Add(string name)
		{
			ConfigurationItemSet ret = null;
			
			Logs.Dbg.Log(EmptyObject(name), this, "Add", "No name provided");
			if (! EmptyObject(name))
			{
				// An existing set for the name is returned as it is, and nothing new is created.
				ret = (ConfigurationItemSet) this[name];
				if (ret == null)
				{
					ret = CreateNewItemSet(name);
					Logs.Dbg.Log(ret, this, "NamedConfigurationItemSetSet", "No new item set created");
					if (ret != null)
					{
						// This hands the item set the configuration held in the set under this
						// name.
						ret.SetConfigurationToUse(m_configs.GetConfiguration(name));
						// base.Add is called here so the override's type checks are not run again.
						base.Add(name, ret);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// hides the base add object, and insures that all we ever add are 
		/// ConfigurationTables and that the name object used is a string
		/// </summary>
		/// <param name="name">the key to hide the obj with</param>
		/// <param name="obj">the specialized config item set to add</param>
		public override void Add(object name, object obj)
		{
			// Keys must be non-empty strings and values ConfigurationItemSet instances. Anything
			// else is not added.
			if (Logs.Dbg.VerifiedClassTypeAndNotEmpty(this, "Add", typeof(string), name, true))
			{
				if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(ConfigurationItemSet), obj, true))
				{
					base.Add(name, obj);
				}
			}
		}

		/// <summary>Provides all of the tables found in this class out as an array</summary>
		/// <returns>an array of type ConfigurationTable that was found within this class</returns>
		public ConfigurationItemSet[] ToArray()
		{
			// The order follows the table's Values, while GetItemSets gives configuration order.
			ConfigurationItemSet[] ret = new ConfigurationItemSet[Count];
			Values.CopyTo(ret, 0);
			return ret;
		}

		/// <summary>
		/// Provides all of the NamedConfigurationItemSets found in this instance in the same
		/// order in which they are stored (which is in configuration order)
		/// </summary>
		/// <returns></returns>
		public string[] GetNames()
		{
			return m_configs.ConfigurationNames;
		}

		/// <summary> Provides the configuration table </summary>
		/// <param name="name">the name of the method to retrieve/create</param>
		/// <returns>the configuration item set that contains that information</returns>
		public ConfigurationItemSet GetItemSet(string name)
		{
			ConfigurationItemSet ret = null;
			
			Logs.Dbg.Log(EmptyObject(name), this, "GetItemSet", "No name provided");
			if (! EmptyObject(name))
			{
				if (ContainsKey(name))
				{
					ret = (ConfigurationItemSet) this[name];
				}
				else
				{
					ret = Add(name);
				}
			}
			return ret;
		}

		/// <summary>
		/// Provides all of the item sets found in this instance in the same
		/// order in which they are stored (which is in configuration order)
		/// </summary>
		/// <returns></returns>
		public ConfigurationItemSet[] GetItemSets()
		{
			// This stays null, not empty, when there are no names or no set could be made, so
			// callers check for null.
			ConfigurationItemSet[] ret = null;

			string[] names = GetNames();
			if (! EmptyObject(names))
			{
				for (int i = 0, size = names.Length; i < size; i++)
				{
					string name = names[i];
					
					Logs.Dbg.Log(EmptyObject(name), this, "GetItemSets", "No name at " + i);
					if (! EmptyObject(name))
					{
						// GetItemSet creates missing sets, so collecting them also fills the
						// table.
						ConfigurationItemSet itemSet = GetItemSet(name);

						Logs.Dbg.Log(itemSet, this, "GetItemSets", "No item set found for '" + name + "'");
						if (itemSet != null)
						{
							// Each set is preloaded as it is collected.
							itemSet.PreLoadAllValues();
							ret = (ConfigurationItemSet[]) ArrayHelper.Append(ret, itemSet, typeof(ConfigurationItemSet));
						}
					}
				}
			}
			return ret;
		}

		// *****************************************
		// Passthrough methods
		// *****************************************


		/// <summary>Turns on/off delayed persistance</summary>
		/// <param name="name">the name of the config object</param>
		/// <param name="useDelayedPersistance">turns on/off delayed persistance</param>
		public void SetDelayedPersistance(string name, bool useDelayedPersistance)
		{
			Logs.Dbg.Log(EmptyObject(name), this, "SetDelayedPersistance", "No name provided");
			if (! EmptyObject(name))
			{
				// This only acts on names that already have an item set; unlike GetItemSet, it
				// creates none.
				ConfigurationItemSet configAdapter = (ConfigurationItemSet) this[name];
				Logs.Dbg.Log(configAdapter, this, "SetDelayedPersistance", "No ConfigurationItemSet found for '" + name + "'");
				if (configAdapter != null)
				{
					ConfigurationBase config = m_configs.GetConfiguration(name);
					Logs.Dbg.Log(config, this, "SetDelayedPersistance", "No Configuration found for '" + name + "'");
					if (config != null)
					{
						config.InstanceSetDelayedPersistance(useDelayedPersistance);
					}
				}
			}
		}

		/// <summary>Persists all to the underlying configuration item immediately</summary>
		/// <param name="name">the name of the config object</param>
		public virtual void PersistAllNow(string name)
		{
			// Only null is rejected here; an empty name is looked up like any other.
			Logs.Dbg.Log(name, this, "PersistAllNow", "No config object key provided");
			if (name != null)
			{
				ConfigurationItemSet configAdapter = (ConfigurationItemSet) this[name];
				Logs.Dbg.Log(configAdapter, this, "PersistAllNow", "No ConfigurationItemSet found for '" + name + "'");
				if (configAdapter != null)
				{
					configAdapter.PersistAllNow();
				}
			}
		}

		/// <summary>
		/// Persists all now the underlying config item sets contained totally
		/// </summary>
		public virtual void PersistAllNow()
		{
			// Item sets persist first, then the configuration set, which also persists its name
			// list and master configuration.
			ConfigurationItemSet[] itemSets = GetItemSets();
			if (itemSets != null)
			{
				foreach (ConfigurationItemSet itemSet in itemSets)
				{
					itemSet.PersistAllNow();
				}
			}
			m_configs.PersistAllNow();
		}

		/// <summary>Preloads all values of the configurations and of the item sets held</summary>
		public virtual void PreLoadAllValues()
		{
			// Configurations are loaded before the item sets are built from them.
			m_configs.PreLoadAllValues();
			ConfigurationItemSet[] itemSets = GetItemSets();
			if (itemSets != null)
			{
				foreach (ConfigurationItemSet itemSet in itemSets)
				{
					itemSet.PreLoadAllValues();
				}
			}
		}

		/// <summary>Intelligently displays this object/class as a string including all logically assigned internal variables</summary>
		/// <param name="indenter">the repetative indentation instance to use</param>
		/// <param name="prefix">a star prefix to be used to display notices</param>
		/// <returns>a string containing all of the logical debug information for this class</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string ret = base.Dump(indenter, prefix);
			indenter.Indent();
			ret += LoggingHelper.Dump(indenter, m_itemSetType, "Type of Item Set Held");
			ret += LoggingHelper.Dump(indenter, m_configs, "Named Configuration Set");
			indenter.UnIndent();
			return ret;
		}

		/// <summary>
		/// Retrieves the underlying Master Configuration object that all other
		/// named configurations will be derived from.
		/// </summary>
		/// <returns></returns>
		public ConfigurationBase GetMasterConfiguration()
		{
			return m_configs.GetMasterConfiguration();
		}

		/// <summary>
		/// Provides the named configuration set underlying this instance
		/// </summary>
		/// <returns></returns>
		public NamedConfigurationSet GetConfigurationSet()
		{
			return m_configs;
		}

		/// <summary>
		/// Provides the root path of this config
		/// </summary>
		/// <returns></returns>
		public string GetRootPath()
		{
			return m_configs.GetRootPath();
		}

		/// <summary>
		/// Removes an existing instance of a configuraiton itemset.
		/// </summary>
		/// <param name="itemSet"></param>
		public void RemoveItemSet(ConfigurationItemSet itemSet)
		{
			if (itemSet != null)
			{
				// The key is found by value, so an item set not held here is ignored.
				string name = (string) HashtableHelper.GetKeyFor(this, itemSet);
				if (! EmptyObject(name))
				{
					// The configuration is removed before the table entry. Its stored file is
					// deleted only if DeleteFileWhenConfigurationRemoved was set.
					m_configs.RemoveConfiguration(name);
					Remove(name);
				}
			}
		}
	}
}

/*
 * Base for a single configuration value bound to a ConfigurationBase. It starts with
 * Configuration.Instance() and switches to the parent's configuration on SetParent. The item type
 * (string, string collection or int collection) decides which getter and setter may be used; the
 * others log and do nothing or return null. The setting type picks the store: local machine,
 * current user or best available. Setters read the stored value, write only when it differs, never
 * persist, and mark the item modified. Saving happens separately through PersistAllNow. Single
 * values are addressed by sub-key plus key name, and collections by sub-key plus prefix.
 */
using System;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using Common.Converter.Values;

namespace Common.Config.Items
{
	/// <summary>
	/// Abstract base class that defines behavior for an individual item in the configuration.
	/// It handles reading (from default location) and writing to the configuration.
	/// </summary>
	public abstract class ConfigurationItem : Common.BaseClasses.BaseClass
	{

		#region member variables

		//holds a reference to the item that 'owns' this item (null if there is none)
		private ConfigurationItemSetBase m_parent = null;

		/// <summary>
		/// Identifies the item in log messages and dumps; lookups never use it.
		/// </summary>
		private string m_name = null;
		/// <summary>
		/// Left at its zero value, STRING, until a derived class calls SetItemType.
		/// </summary>
		private ConfigurationItem.ConfigItemType m_type;
		private string m_subKey = null;
		/// <summary>
		/// Key used for STRING items; collection items use m_prefix instead.
		/// </summary>
		private string m_keyName = null;
		private string m_defaultValue = null;
		/// <summary>
		/// Collection prefix; elements are stored as &lt;prefix&gt;Count and &lt;prefix&gt;1..n.
		/// </summary>
		private string m_prefix = null;
		/// <summary>
		/// Items read from the best available store unless a derived class sets another setting
		/// type.
		/// </summary>
		private Common.Config.Items.ConfigSettingType m_settingType = Common.Config.Items.ConfigSettingType.BEST_AVAILABLE;
		/// <summary>
		/// Read once per item at construction, replaced by SetParent or SetConfigurationToUse.
		/// </summary>
		private ConfigurationBase m_configurationToUse = Config.Configuration.Instance();
		/// <summary>
		/// Set by the setters when they write a changed value; nothing in this class clears it
		/// except SetModified(false).
		/// </summary>
		private bool m_hasBeenModified = false;

		#endregion

		#region constructors

		protected ConfigurationItem(string name)
		{
			SetName(name);
		}

		#endregion

		#region public methods that apply to all configuration items

		/// <summary>
		/// parent must not be null because GetConfiguration is called on it. If the parent returns
		/// a null configuration, the item keeps its current one.
		/// </summary>
		public void SetParent(ConfigurationItemSetBase parent)
		{
			m_parent = parent;
			SetConfigurationToUse(parent.GetConfiguration());
		}

		/// <summary>
		/// A null configuration is logged and ignored.
		/// </summary>
		public void SetConfigurationToUse(ConfigurationBase config)
		{
			Logs.Dbg.Log(config, this, "SetConfigurationToUse", "No configuration provided");

			if (config != null)
			{
				m_configurationToUse = config;
			}
		}

		protected Common.Config.Items.ConfigurationItemSetBase GetParent()
		{
			return m_parent;
		}

		protected void SetName(string name)
		{
			Logs.Dbg.Log(name, this, "SetName", "No name provided");
			m_name = NewString(name);
		}

		public string Name()
		{
			return NewString(m_name);
		}

		protected void SetItemType(ConfigurationItem.ConfigItemType type)
		{
			m_type = type;
		}

		protected ConfigurationItem.ConfigItemType GetItemType()
		{
			return m_type;
		}

		protected void SetSettingType(Common.Config.Items.ConfigSettingType type)
		{
			m_settingType = type;
		}

		protected Common.Config.Items.ConfigSettingType GetSettingType()
		{
			return m_settingType;
		}

		/// <summary>
		/// An empty sub-key is logged but still stored.
		/// </summary>
		public void SetSubKey(string subKey)
		{
			m_subKey = NewString(subKey);
			if (EmptyObject(m_subKey))
			{
				Logs.Dbg.Log(this, "SetSubKey", "No sub-key provided");
			}
		}

		/// <summary>
		/// Stores the key's ToString() text; null clears the sub-key.
		/// </summary>
		protected void SetSubKey(StringKeyMultipleKey subKey)
		{
			Logs.Dbg.Log(subKey, this, "SetSubKey", "No sub-key provided");
			if (subKey != null)
			{
				m_subKey = subKey.ToString();
			}
			else
			{
				m_subKey = null;
			}
		}

		protected string GetSubKey()
		{
			return NewString(m_subKey);
		}

		protected void SetKeyName(string keyName)
		{
			Logs.Dbg.Log(keyName, this, "SetKeyName", "No key name provided");
			m_keyName = NewString(keyName);
		}

		protected string GetKeyName()
		{
			return NewString(m_keyName);
		}

		protected void SetDefaultValue(string defaultValue)
		{
			m_defaultValue = NewString(defaultValue);
		}

		protected string GetDefaultValue()
		{
			return NewString(m_defaultValue);
		}

		protected void SetPrefix(string prefix)
		{
			Logs.Dbg.Log(prefix, this, "SetPrefix", "No prefix provided");
			m_prefix = NewString(prefix);
		}

		protected string GetPrefix()
		{
			return NewString(m_prefix);
		}

		#endregion

		#region public methods that apply to single-value items

		/// <summary>
		/// The stored value, or the default when none is stored, is compared with val. Only when
		/// they differ is val written as text and the item marked modified. Calls on a non-STRING
		/// item only log.
		/// </summary>
		protected void SetStringValue(object val)
		{
			if (m_type == ConfigItemType.STRING)
			{
				switch (m_settingType)
				{
					case ConfigSettingType.BEST_AVAILABLE :
					{
							// Best-available items compare and write in the current-user store,
							// not against the best value that GetStringValue returns.
							string currentValue = m_configurationToUse.InstanceGetCurrentUserKeyData(this.GetSubKey(), m_keyName, this.GetDefaultValue());
							if (!StringHelper.ValuesAreEqual(currentValue, val))
							{
								//we need to log this as being a 'current user' value - it will /never/ be set globally
								m_configurationToUse.InstanceSetCurrentUserKeyData(this.GetSubKey(), m_keyName, StringHelper.GetToStringValue(val), false);
								SetModified();
							}
						}
						break;
					case ConfigSettingType.CURRENT_USER :
						{
							string currentValue = m_configurationToUse.InstanceGetCurrentUserKeyData(this.GetSubKey(), m_keyName, this.GetDefaultValue());
							if (!StringHelper.ValuesAreEqual(currentValue, val))
							{
								//we need to log this as being a 'current user' value - it will /never/ be set globally
								m_configurationToUse.InstanceSetCurrentUserKeyData(this.GetSubKey(), m_keyName, StringHelper.GetToStringValue(val), false);
								SetModified();
							}
						}
						break;
					case ConfigSettingType.LOCAL_MACHINE :
						{
							string currentValue = m_configurationToUse.InstanceGetLocalMachineKeyData(this.GetSubKey(), m_keyName, this.GetDefaultValue());
							if (!StringHelper.ValuesAreEqual(currentValue, val))
							{
								m_configurationToUse.InstanceSetLocalMachineKeyData(this.GetSubKey(), m_keyName, StringHelper.GetToStringValue(val), false);
								SetModified();
							}
						}
						break;
					default:
					{
						Logs.Dbg.Log(this, "SetStringValue", "Unknown setting type: " + m_settingType.ToString());
					}
					break;
				}
			}
			else
			{
				Logs.Dbg.Log(this, "SetStringValue", "This method is intended to be used for String values, not " + m_type.ToString() +" items");
			}
		}

		#endregion

		#region public methods that apply to multi-value items

		/// <summary>
		/// Compares and writes the whole array under m_prefix, using the same per-setting-type
		/// store choice as SetStringValue. Equal arrays cause no write and no modified flag.
		/// </summary>
		protected void SetStringCollectionValue(Array val)
		{
			if (m_type == ConfigItemType.STRING_COLLECTION)
			{
				switch (m_settingType)
				{
					case ConfigSettingType.BEST_AVAILABLE :
					{
							string[] currentValue = m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix);
							if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
							{
								//we need to log this as being a 'current user' value - it will /never/ be set globally
								m_configurationToUse.InstanceSetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
								SetModified();
							}
						}
						break;
					case ConfigSettingType.CURRENT_USER :
					{
						string[] currentValue = m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix);
						if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
						{
							//we need to log this as being a 'current user' value - it will /never/ be set globally
							m_configurationToUse.InstanceSetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
							SetModified();
						}
						}
						break;
					case ConfigSettingType.LOCAL_MACHINE :
					{
						string[] currentValue = m_configurationToUse.InstanceGetLocalMachineKeyDataCollection(this.GetSubKey(), m_prefix);
						if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
						{
							m_configurationToUse.InstanceSetLocalMachineKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
							SetModified();
						}
						}
						break;
					default:
					{
						Logs.Dbg.Log(this, "SetStringCollectionValue", "Unknown setting type: " + m_settingType.ToString());
					}
					break;
				}
			}
			else
			{
				Logs.Dbg.Log(this, "SetStringCollectionValue", "This method is intended to be used for String collection values, not " + m_type.ToString() +" items");
			}
		}

		/// <summary>
		/// Int collections use the string collection layout: values are converted with
		/// StringArrayHelper.GetStrings and written as text.
		/// </summary>
		protected void SetIntCollectionValue(Array val)
		{
			if (m_type == ConfigItemType.INT_COLLECTION)
			{
				switch (m_settingType)
				{
					case ConfigSettingType.BEST_AVAILABLE :
					{
						string[] currentValue = m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix);
						if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
						{
							//we need to log this as being a 'current user' value - it will /never/ be set globally
							m_configurationToUse.InstanceSetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
							SetModified();
						}
						}
						break;
					case ConfigSettingType.CURRENT_USER :
					{
						string[] currentValue = m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix);
						if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
						{
							//we need to log this as being a 'current user' value - it will /never/ be set globally
							m_configurationToUse.InstanceSetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
							SetModified();
						}
						}
						break;
					case ConfigSettingType.LOCAL_MACHINE :
					{
						string[] currentValue = m_configurationToUse.InstanceGetLocalMachineKeyDataCollection(this.GetSubKey(), m_prefix);
						if (!StringArrayHelper.ValuesAreEqual(currentValue, val))
						{
							m_configurationToUse.InstanceSetLocalMachineKeyDataCollection(this.GetSubKey(), m_prefix, StringArrayHelper.GetStrings(val), false);
							SetModified();
						}
						}
						break;
					default:
					{
						Logs.Dbg.Log(this, "SetIntCollectionValue", "Unknown setting type: " + m_settingType.ToString());
					}
					break;
				}
			}
			else
			{
				Logs.Dbg.Log(this, "SetIntCollectionValue", "This method is intended to be used for int collection values, not " + m_type.ToString() +" items");
			}
		}

		#endregion

		#region overridden methods from mom and pop

		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string strReturn = base.Dump(indenter, prefix);
			indenter.Indent();
			strReturn += LoggingHelper.Dump(indenter, Common.Util.HelperClassBase.ShortClassName(m_parent), "Parent");
			strReturn += LoggingHelper.Dump(indenter, m_name, "Name");
			strReturn += LoggingHelper.Dump(indenter, m_type.ToString(), "Config Item Type");
			strReturn += LoggingHelper.Dump(indenter, m_settingType.ToString(), "Setting Type");
			strReturn += LoggingHelper.Dump(indenter, m_subKey, "Sub-Key");
			strReturn += LoggingHelper.Dump(indenter, m_keyName, "Key Name");
			strReturn += LoggingHelper.Dump(indenter, m_defaultValue, "Default Value");
			strReturn += LoggingHelper.Dump(indenter, m_prefix, "Prefix");
			strReturn += LoggingHelper.Dump(indenter, m_hasBeenModified, "Has Been Modified");
			strReturn += LoggingHelper.Dump(indenter, GetAssociatedData(), "Value(s)");

			indenter.UnIndent();
			return strReturn;
		}

		#endregion

		#region protected methods that are used extensively by derived classes

		/// <summary>
		/// Returns null for non-STRING items and for setting types with no case.
		/// </summary>
		protected string GetStringValue()
		{
			string result = null;
			if (m_type == ConfigItemType.STRING)
			{
				switch (m_settingType)
				{
					case ConfigSettingType.BEST_AVAILABLE :
					{
							result = m_configurationToUse.InstanceGetBestKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
						}
						break;

					case ConfigSettingType.CURRENT_USER:
					{
							result =  m_configurationToUse.InstanceGetCurrentUserKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
						}
						break;

					case ConfigSettingType.LOCAL_MACHINE:
					{
							result =  m_configurationToUse.InstanceGetLocalMachineKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
						}
						break;
				}
			}
			else
			{
				Logs.Dbg.Log(this, "GetStringValue", "This method is for STRING items, not for " + m_type.ToString() +" items");
			}
			return result;
		}

		/// <summary>
		/// Returns null for items that are not STRING_COLLECTION.
		/// </summary>
		protected string[] GetStringArrayValue()
		{
			string[] result=null;
			string subKey = this.GetSubKey();
			if (m_type == ConfigItemType.STRING_COLLECTION)
			{
				switch (m_settingType)
				{
					case ConfigSettingType.BEST_AVAILABLE :
					{
							result =  m_configurationToUse.InstanceGetBestKeyDataCollection(subKey, m_prefix);
						}
						break;

					case ConfigSettingType.CURRENT_USER:
					{
							result =  m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(subKey, m_prefix);
						}
						break;

					case ConfigSettingType.LOCAL_MACHINE:
					{
							result =  m_configurationToUse.InstanceGetLocalMachineKeyDataCollection(subKey, m_prefix);
						}
						break;
				}
			}
			else
			{
				Logs.Dbg.Log(this, "GetStringArrayValue", "This method is for STRING_COLLECTION items, not for " + m_type.ToString() +" items");
			}
			return result;
		}

		/// <summary>
		/// Example: stored {"3","","7"} gives {3,0,7}, because an empty entry leaves the array's
		/// default 0. A null or empty stored array gives null.
		/// </summary>
		protected int[] GetIntArrayValue()
		{
			int[] intArray = null;
			string[] strArray = null;

			if (m_type == ConfigItemType.INT_COLLECTION)
			{
				strArray = this.GetConfigurationValues();
				if (Common.Util.HelperClassBase.EmptyArray(strArray) == false)
				{
					int count=strArray.Length;
					intArray = new int[count];
					for (int ix=0; ix<count; ix++)
					{
						string tmp = strArray[ix];
						Logs.Dbg.Log(this.EmptyObject(tmp), this, "GetIntArrayValue", "No value at " + ix);
						if (this.EmptyObject(tmp)==false)
						{
							int val = Value.AsInt(tmp);
							intArray[ix] = val;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log(this, "GetIntArrayValue", "This method is for INT_COLLECTION items, not for " + m_type.ToString() +" items");
			}
			return intArray;
		}

		//handles the divying up of the value retrieval task - depending on the type of config login the appropriate Config.Retrieve method will be called
		protected string GetConfigurationValue()
		{
			string retVal = null;
			// Unlike GetStringValue, there is no item-type check here; an unmatched setting type
			// leaves the result null.
			switch (m_settingType)
			{
				case ConfigSettingType.BEST_AVAILABLE :
				{
						retVal = m_configurationToUse.InstanceGetBestKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
					}
					break;
				case ConfigSettingType.CURRENT_USER:
				{
						retVal =  m_configurationToUse.InstanceGetCurrentUserKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
					}
					break;

				case ConfigSettingType.LOCAL_MACHINE:
				{
						retVal =  m_configurationToUse.InstanceGetLocalMachineKeyData(this.GetSubKey(), m_keyName, m_defaultValue);
					}
					break;
			}
			//the value that is returned may be the value or it may be the default (from
			//config - which could also be null)
			return retVal;
		}

		//handles the divying up of the value retrieval task - depending on the type of config login the appropriate Config.Retrieve method will be called
		protected string[] GetConfigurationValues()
		{
			// Collection counterpart of GetConfigurationValue, keyed by m_prefix. It is used by
			// GetIntArrayValue and GetAssociatedData.
			string[] retVal = null;
			switch (m_settingType)
			{
				case ConfigSettingType.BEST_AVAILABLE :
				{
						retVal = m_configurationToUse.InstanceGetBestKeyDataCollection(this.GetSubKey(), m_prefix);
					}
					break;
				case ConfigSettingType.CURRENT_USER:
				{
						retVal =  m_configurationToUse.InstanceGetCurrentUserKeyDataCollection(this.GetSubKey(), m_prefix);
					}
					break;

				case ConfigSettingType.LOCAL_MACHINE:
				{
						retVal =  m_configurationToUse.InstanceGetLocalMachineKeyDataCollection(this.GetSubKey(), m_prefix);
					}
					break;
			}
			//the value that is returned may be the value or it may be the default (from
			//config - which could also be null)
			return retVal;
		}

		#endregion

		#region public methods that apply to all configuration items

		public virtual bool IsAnArray()
		{
			return false;
		}

		public bool HasBeenModified()
		{
			return m_hasBeenModified;
		}

		/// <summary>
		/// Besides setting the flag, this re-reads the item's values from configuration to write a
		/// trace dump.
		/// </summary>
		public void SetModified(bool modified)
		{
			m_hasBeenModified = modified;
			Common.Logging.Logs.Trc.Log(false, this, "SetModified", "The '" + this.GetSubKey() + "." + this.GetKeyName()+ "' configuration item has been modified to be:");
			Common.Logging.Logs.Trc.Indent(false);
			Common.Logging.Logs.Trc.LogDump(false, this, "SetModified", this.GetAssociatedData());
			Common.Logging.Logs.Trc.UnIndent(false);
		}

		//calling this method will cause the config item to become dirty - indicating that the state
		//of the item has changed and it should be re-persisted
		public void SetModified()
		{
			this.SetModified(true);
		}

		/// <summary>
		/// Persists the whole bound configuration, not just this item.
		/// </summary>
		public void PersistAllNow()
		{
			m_configurationToUse.InstancePersistAllNow();
		}

		protected ConfigurationBase GetConfiguration()
		{
			return m_configurationToUse;
		}

		/// <summary>
		/// Chooses the single-value or collection read by item type. Dump and SetModified use it to
		/// show the current values.
		/// </summary>
		protected object GetAssociatedData()
		{
			object result = null;
			Common.Config.Items.ConfigurationItem.ConfigItemType configCase = this.GetItemType();
			switch (configCase)
			{
				case Common.Config.Items.ConfigurationItem.ConfigItemType.STRING_COLLECTION:
				case Common.Config.Items.ConfigurationItem.ConfigItemType.INT_COLLECTION:
				{
					result = GetConfigurationValues();
				}
				break;
				case Common.Config.Items.ConfigurationItem.ConfigItemType.STRING:
				{
					result = GetConfigurationValue();
				}
				break;
				default:
				{
						Common.Logging.Logs.Dbg.Log(this, "GetAssociatedData", "Unknown type of configuration item: " + configCase.ToString());
				}
				break;
			}
			return result;
		}

		#endregion

		#region nested types

		protected enum ConfigItemType : int
		{
			STRING = 0,
			STRING_COLLECTION = 1,
			INT_COLLECTION = 2,
		}

		#endregion
	}
}

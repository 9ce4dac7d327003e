/*
 * Manages named configurations whose list of names lives in a master configuration, by default an
 * XML file named Master.cfg under a root path. On construction a NamedConfiguration is registered
 * for each non-empty name read from the master's item set. Adding appends the name to that list.
 * Removing drops the name and can also remove the configuration's own storage. Looking up an
 * unknown name creates and registers a new configuration, and PersistAllNow persists the item set,
 * then the master, then the members.
 */
namespace Common.Config
{
using System.IO;

using Common.BaseClasses;
using Common.Config.Adapters;
using Common.Config.Items;
using Common.Logging;
using Common.Util;

public class NamedConfigurationSet : ConfigurationBaseHashtable
{
	// *** ATTRIBUTES ***

	private const			string				MASTER_CONFIG_FILE_EXT = "Master.cfg";

	private ConfigurationBase					m_masterConfiguration;
	private NamedConfigurationSetConfigItemSet	m_configItems;
	/// <summary>
	/// This field is set only through DeleteFileWhenConfigurationRemoved and defaults to false.
	/// When true, removal also calls RemoveConfiguration on the removed configuration.
	/// </summary>
	private bool								m_deleteFileWhenConfigRemoved;
	/// <summary>
	/// Starts as the current directory with a trailing slash. SetRootPath replaces it and falls
	/// back to the directory without a trailing slash when given empty input.
	/// </summary>
	private string								m_pathRoot
			= EnvironmentHelper.CurrentDirectoryWithTrailingSlash();


	public NamedConfigurationSet() : base()
	{
		m_masterConfiguration = new ConfigurationBase(
				new XmlFileConfigurationAdapter(
						GetRootPath() + Path.DirectorySeparatorChar + MASTER_CONFIG_FILE_EXT));
		PreLoadMasterConfigItems();
	}

	public NamedConfigurationSet(string rootPath) : base()
	{
		SetRootPath(rootPath);
		m_masterConfiguration = new ConfigurationBase(
				new XmlFileConfigurationAdapter(GetRootPath()
												+ Path.DirectorySeparatorChar + MASTER_CONFIG_FILE_EXT));
		PreLoadMasterConfigItems();
	}

	public NamedConfigurationSet(ConfigurationBase masterConfiguration) : base()
	{
		Logs.Dbg.Log(masterConfiguration, this, "Constructor",
							"No master configuration provided");
		m_masterConfiguration = masterConfiguration;
		PreLoadMasterConfigItems();
	}


	// *** PROPERTIES ***

	public string[] ConfigurationNames
	{
		get
		{
			return m_configItems.ConfigurationNames;
		}
	}

	public int SelectedConfigurationIndex
	{
		get
		{
			return IndexOfKey(SelectedName);
		}
		set
		{
			// The selection changes only when the key at that index passes the string and non-null
			// check.
			object nameObj = GetKeyAt(value);
			if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "SelectedConfigurationIndex",
								typeof(string), nameObj, true))
			{
				SelectedName = (string)nameObj;
			}
		}
	}

	public string SelectedName
	{
		get
		{
			// The selected name is held in the master's item set next to the name list, not in
			// this object.
			return m_configItems.SelectedConfigurationName;
		}
		set
		{
			m_configItems.SelectedConfigurationName = value;
		}
	}

	public NamedConfiguration SelectedConfiguration
	{
		get
		{
			// This goes through GetConfiguration, so an unknown selected name creates and
			// registers a configuration, and an empty one yields null.
			return (NamedConfiguration)GetConfiguration(SelectedName);
		}
		set
		{
			// Only the name is taken from the given configuration, and a null value throws
			// NullReferenceException.
			string nameNS = value.GetName();
			SelectedName = nameNS;
		}
	}

	public bool DeleteFileWhenConfigurationRemoved
	{
		set
		{
			m_deleteFileWhenConfigRemoved = value;
		}
	}


	// *** METHODS ***

	protected void PreLoadMasterConfigItems()
	{
		m_configItems = new NamedConfigurationSetConfigItemSet(m_masterConfiguration);
		m_configItems.PreLoadAllValues();
		string[] names = m_configItems.ConfigurationNames;
		if (! HelperClassBase.EmptyArray(names))
		{
			int len = names.Length;
			for (int ndx = 0; ndx < len; ndx++)
			{
				string name = names[ndx];
				Logs.Dbg.Log(EmptyObject(name), this, "PreLoadMasterConfigItems",
									"No name at " + ndx);
										
				if (! EmptyObject(name))
				{
					// AddConfiguration would refuse these names because they are already in the
					// master list, so base.Add registers them directly.
					base.Add(name, new NamedConfiguration(this, name));
				}
			}
		}
	}

	public virtual NamedConfiguration Add(string configurationName)
	{
		NamedConfiguration findings = new NamedConfiguration(this, configurationName);
		Add(configurationName, findings);
		// The name is appended here with no duplicate check, unlike AddConfiguration.
		m_configItems.ConfigurationNames
				= (string[])ArrayHelper.Append(m_configItems.ConfigurationNames,
												configurationName, typeof(string));
		return findings;
	}

	public virtual void RemoveConfiguration(NamedConfiguration config)
	{
		Logs.Dbg.Log(config, this, nameof(RemoveConfiguration), "No configuration provided");
		if (config != null)
		{
			string key = config.GetName();
			Logs.Dbg.Log(EmptyObject(key), this, nameof(RemoveConfiguration),
								"The specified configuration has no name");
			if (! EmptyObject(key))
			{
				RemoveConfiguration(key);
			}
		}
	}

	public virtual void RemoveConfiguration(string configurationName)
	{
		Logs.Dbg.Log(EmptyObject(configurationName), this, nameof(RemoveConfiguration),
							"No configuration name provided");
		if (! EmptyObject(configurationName))
		{
			ConfigurationBase masterConfig = GetMasterConfiguration();
			Logs.Dbg.Log(masterConfig, this, nameof(RemoveConfiguration),
								"Master configuration not found");
			if (masterConfig != null)
			{
				// In this class GetConfiguration creates and registers a configuration for any
				// non-empty unknown name, so config is non-null here and is then removed from the
				// set.
				ConfigurationBase config = GetConfiguration(configurationName);
				if (config != null)
				{
					Remove(configurationName);
				}
				m_configItems.ConfigurationNames
						= (string[])ArrayHelper.RemoveElement(m_configItems.ConfigurationNames,
																configurationName, typeof(string));
				if (m_deleteFileWhenConfigRemoved)
				{
					// The configuration's own storage is removed only after it has left both the
					// set and the name list.
					config.RemoveConfiguration();
				}
			}
		}
	}

	public override void AddConfiguration(object key, ConfigurationBase obj)
	{
    	Logs.Dbg.Log(key, this, "Add", "No key provided");
    	if (key != null)
    	{
			Logs.Dbg.Log(obj, this, "Add", "No configuration provided");
			if (obj != null)
			{
				if (Logs.Dbg.VerifiedClassTypeAndNotEmpty(this, "Add",
																typeof(string), key, true))
				{
					string sKey = (string)key;
					// Duplicates are judged against the master name list. For example, names [a,
					// b] plus key c gives [a, b, c], while adding b again only logs.
					string[] oldNames = m_configItems.ConfigurationNames;
					if (! StringArrayHelper.HasString(oldNames, sKey))
					{
						base.Add(key, obj);
						string[] names = (string[])ArrayHelper.Append(oldNames, sKey, typeof(string));
						m_configItems.ConfigurationNames = names;
					}
					else
					{
						Logs.Dbg.Log(this, "Add", "Can't add '" + sKey
										+ "', it already exists!");
					}
				}
			}
		}
	}

	public virtual ConfigurationBase GetConfiguration(string name)
	{
    	ConfigurationBase findings = null;
    	Logs.Dbg.Log(name, this, "GetConfiguration", "No name provided");
    	if (! EmptyObject(name))
    	{
        	NamedConfiguration config = (NamedConfiguration)this[name];
        	// A missing name is created on demand and registered through AddConfiguration, which
        	// also appends it to the master list.
        	if (config == null)
	        	{
	        	config = new NamedConfiguration(this, name);
     			AddConfiguration(name, config);
     			}
        	findings = config;
    	}
    	return findings;
    }

	public ConfigurationBase GetMasterConfiguration()
	{
		return m_masterConfiguration;
	}

	public override void PersistAllNow()
	{
		// The item set is persisted before the master it was built from, and the member
		// configurations come last.
		m_configItems.PersistAllNow();
		m_masterConfiguration.InstancePersistAllNow();
		base.PersistAllNow();
	}

	public override void PreLoadAllValues()
	{
		// After the base preload, each listed name goes through GetConfiguration, so any
		// configuration not yet registered is created.
		base.PreLoadAllValues();
		m_configItems.PreLoadAllValues();
		string[] names = m_configItems.ConfigurationNames;
		if (! EmptyObject(names))
		{
			int len = names.Length;
			for (int ndx = 0; ndx < len; ndx++)
			{
				string name = names[ndx];
				Logs.Dbg.Log(EmptyObject(name), this, nameof(PreLoadAllValues),
									"No name at " + ndx);
				if (! EmptyObject(name))
				{
					PreLoadAllValues(name);
				}
			}
		}
	}

	public virtual void PreLoadAllValues(string name)
	{
		Logs.Dbg.Log(EmptyObject(name), this, nameof(PreLoadAllValues),
							"No name provided");
		if (! EmptyObject(name))
		{
			ConfigurationBase obj = GetConfiguration(name);
			if (obj != null)
			{
				obj.InstancePreLoadAllValues();
			}
		}
	}

	public override string Dump(Indentation indenter, string prefix)
	{
		string findings = base.Dump(indenter, prefix);
		indenter.Indent();
		findings += LoggingHelper.Dump(indenter, m_masterConfiguration, "MasterConfiguration");
		findings += LoggingHelper.Dump(indenter, m_configItems, "MasterConfigurationItems");
		indenter.UnIndent();
		return findings;
	}

	// Path methods

	protected void SetRootPath(string pathRoot)
	{
		if (! EmptyObject(pathRoot))
		{
			m_pathRoot = NewString(pathRoot);
		}
		else
		{
			Logs.Dbg.Log(this, "SetRootPath", "No path root provided");
			m_pathRoot = EnvironmentHelper.CurrentDirectoryWithoutTrailingSlash();
		}
	}

	public string GetRootPath()
	{
		return NewString(m_pathRoot);
	}
}
}

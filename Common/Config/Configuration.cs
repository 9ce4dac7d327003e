/*
 * Process-wide configuration front end built on one lazily created instance. Its static methods
 * forward each call to the matching Instance method inherited from ConfigurationBase. Callers
 * choose the backing store with SetInterface, passing an IConfigurationAdapter. They then read and
 * write string, int and string-array values under a subKey and key name, in the local-machine
 * scope, the current-user scope or through the "best" lookup. PersistAllNow, PreLoadAllValues and
 * the reset and reload calls act on the whole store.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging;
using Common.Config.Adapters;

namespace Common.Config
{
	/// <summary>
	/// Summary description for Configuration.
	/// </summary>
	public class Configuration : ConfigurationBase
	{
		/// <summary>
		/// Created on the first call to Instance and then reused. The private constructor leaves
		/// Instance as the only place that creates it.
		/// </summary>
		private static		Configuration		m_instance		= null;

		private Configuration()
		{
		}

		/// <summary>
		/// The first call creates the instance; every later call returns that same object, so all
		/// static methods share one state.
		/// </summary>
		public static Configuration Instance()
		{
			if (m_instance == null)
			{
				m_instance = new Configuration();
			}
			return m_instance;
		}

		/// <summary>
		/// The adapter is set on the shared instance, so it applies to every later static call that
		/// goes through it.
		/// </summary>
		public static void SetInterface(IConfigurationAdapter inter)
		{
			Instance().InstanceSetInterface(inter);
		}
					
		public static IConfigurationAdapter GetInterface()
		{
			return Instance().InstanceGetInterface();
		}

		public static void SetDelayedPersistance(bool useDelayedPersistance)
		{
			Instance().InstanceSetDelayedPersistance(useDelayedPersistance);
		}

		/// <summary>
		/// The order in which scopes are consulted, and how defaultValue is used, are decided by
		/// ConfigurationBase; the value is handed on unchanged.
		/// </summary>
		public static string GetBestKeyData(string subKey, string keyName, string defaultValue)
		{
			return Instance().InstanceGetBestKeyData(subKey, keyName, defaultValue);
		}

		public static int GetBestKeyDataInt(string subKey, string keyName, int defaultValue)
		{
			return Instance().InstanceGetBestKeyDataInt(subKey, keyName, defaultValue);
		}

		public static string GetLocalMachineKeyData(string subKey, string keyName, string defaultValue)
		{
			return Instance().InstanceGetLocalMachineKeyData(subKey, keyName, defaultValue);
		}

		public static int GetLocalMachineKeyDataInt(string subKey, string keyName, int defaultValue)
		{
			return Instance().InstanceGetLocalMachineKeyDataInt(subKey, keyName, defaultValue);
		}

		/// <summary>
		/// Overloads without persistNow leave the choice of when the value is stored to the base
		/// class, which SetDelayedPersistance can influence.
		/// </summary>
		public static void SetLocalMachineKeyData(string subKey, string keyName, string newValue)
		{
			Instance().InstanceSetLocalMachineKeyData(subKey, keyName, newValue);
		}

		public static void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			Instance().InstanceSetLocalMachineKeyData(subKey, keyName, newValue, persistNow);
		}

		public static string GetCurrentUserKeyData(string subKey, string keyName, string defaultValue)
		{
			return Instance().InstanceGetCurrentUserKeyData(subKey, keyName, defaultValue);
		}

		public static int GetCurrentUserKeyDataInt(string subKey, string keyName, int defaultValue)
		{
			return Instance().InstanceGetCurrentUserKeyDataInt(subKey, keyName, defaultValue);
		}

		public static void SetCurrentUserKeyData(string subKey, string keyName, string newValue)
		{
			Instance().InstanceSetCurrentUserKeyData(subKey, keyName, newValue);
		}

		public static void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			Instance().InstanceSetCurrentUserKeyData(subKey, keyName, newValue, persistNow);
		}

		public static void RemoveCurrentUserKeyData(string subKey, string keyName)
		{
			Instance().InstanceRemoveCurrentUserKeyData(subKey, keyName);
		}

		public static void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow)
		{
			Instance().InstanceRemoveCurrentUserKeyData(subKey, keyName, persistNow);
		}

		public static void RemoveLocalMachineKeyData(string subKey, string keyName)
		{
			Instance().InstanceRemoveLocalMachineKeyData(subKey, keyName);
		}

		public static void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow)
		{
			Instance().InstanceRemoveLocalMachineKeyData(subKey, keyName, persistNow);
		}

		/// <summary>
		/// Collection calls address several keys through a shared key-name prefix instead of a
		/// single key name; the base class decides how the prefix maps to keys.
		/// </summary>
		public static string [] GetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix)
		{
			return Instance().InstanceGetCurrentUserKeyDataCollection(subKey, keyNamePrefix);
		}

		public static void SetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix, string [] collection)
		{
			Instance().InstanceSetCurrentUserKeyDataCollection(subKey, keyNamePrefix, collection);
		}

		public static void SetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix, string [] collection, bool persistNow)
		{
			Instance().InstanceSetCurrentUserKeyDataCollection(subKey, keyNamePrefix, collection, persistNow);
		}

		public static string [] GetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix)
		{
			return Instance().InstanceGetLocalMachineKeyDataCollection(subKey, keyNamePrefix);
		}

		public static void SetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix, string [] collection)
		{
			Instance().InstanceSetLocalMachineKeyDataCollection(subKey, keyNamePrefix, collection);
		}

		public static void SetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix, string [] collection, bool persistNow)
		{
			Instance().InstanceSetLocalMachineKeyDataCollection(subKey, keyNamePrefix, collection, persistNow);
		}

		public static string [] GetBestKeyDataCollection(string subKey, string keyNamePrefix)
		{
			return Instance().InstanceGetBestKeyDataCollection(subKey, keyNamePrefix);
		}

		/// <summary>
		/// Acts on the whole store rather than on a single key.
		/// </summary>
		public static void PersistAllNow()
		{
			Instance().InstancePersistAllNow();
		}
		
		/// <summary>
		/// Acts on the whole store in the same way, delegating to the base class.
		/// </summary>
		public static void PreLoadAllValues()
		{
			Instance().InstancePreLoadAllValues();
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string ret = base.Dump(indenter, prefix);

			indenter.Indent();

			indenter.UnIndent();

			return ret;
		}
		
		/// <summary>
		/// Resettability depends on the current adapter; for example,
		/// AllDefaultsConfigurationAdapter reports true.
		/// </summary>
		public static bool IsResettable()
		{
			return Instance().InstanceIsResettable();
		}
		
		public static void ResetAllValues()
		{
			Instance().InstanceResetAllValues();
		}
		
		/// <summary>
		/// Unlike IsResettable and ResetAllValues, these two are instance methods. They are
		/// therefore called on an instance, yet they still forward to the shared one returned by
		/// Instance().
		/// </summary>
		public bool IsReLoadable()
		{
			return Instance().InstanceIsReLoadable();
		}
		
		public void ReLoadAllValues()
		{
			Instance().InstanceReLoadAllValues();
		}	
	}
}

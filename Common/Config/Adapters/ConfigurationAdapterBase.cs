/*
 * Abstract base for configuration adapters. It declares the get, set and remove contract for
 * local-machine and current-user key data, and builds collection writes on top of the single-key
 * setters. A collection is stored as a "<prefix>Count" key plus one key per element, numbered from
 * 1. The keys are written without persisting, and PersistAllNow runs once at the end if asked.
 * Persisting, resetting and reloading have do-nothing defaults that derived adapters can override.
 */
using System;
using Common.Logging;
using Common.Config.Items;
using Common.BaseClasses;

namespace Common.Config.Adapters
{
	/// <summary>
	/// An abstract base class for configuration adapter implementations.
	/// It provides some virtual functions that can be overridden that would be
	/// useful for most implementations - mop irrelevant functions, so that not
	/// all functions (like resetting values) have to be implemented in all
	/// derived classes.
	/// </summary>
	public abstract class ConfigurationAdapterBase : Common.BaseClasses.BaseClass, Common.Config.Adapters.IConfigurationAdapter
	{
		#region constructors and initializers

		public ConfigurationAdapterBase()
		{
		}

		#endregion

		#region virtual methods to optionally override in classes derived from this class

		/// <summary>
		/// Hook that lets a derived adapter rewrite a sub-key before use; the XML adapter passes
		/// every sub-key through it on get, set and remove. The default returns the sub-key
		/// unchanged.
		/// </summary>
		protected virtual string GetFullSubKey(string subKey)
		{
			return subKey;
		}

		#endregion

		#region IConfigurationAdapter Members

		#region implementations of IConfigurationAdapter functions

		/// <summary>
		/// Example: prefix "Item" and {"a","b"} write ItemCount="2", Item1="a" and Item2="b". A
		/// null collection writes only ItemCount="0". Numbered keys left over from a longer earlier
		/// collection are not removed by this method.
		/// </summary>
		virtual public void SetCurrentUserKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			string countKeyName = keyNamePrefix + "Count";
			if (collection != null)
			{
				int count=collection.Length;
				// Every write here passes persistNow false, so a collection costs at most one
				// PersistAllNow call instead of one save per key.
				SetCurrentUserKeyData(subKey, countKeyName, "" + count, false);
				// Key numbers start at 1 while the array starts at 0, hence collection[ix - 1].
				for (int ix=1; ix<=count; ix++)
				{
					string keyName = keyNamePrefix + ix;
					string keyValue = collection[ix - 1];
					SetCurrentUserKeyData(subKey, keyName, keyValue, false);
				}
			}
			else
			{
				SetCurrentUserKeyData(subKey, countKeyName, "0", false);
			}
			if (persistNow == true)
			{
				PersistAllNow();
			}
		}

		/// <summary>
		/// Same layout and persist rule as SetCurrentUserKeyDataCollection, but written through the
		/// local-machine setter.
		/// </summary>
		virtual public void SetLocalMachineKeyDataCollection(string subKey, string keyNamePrefix, string[] collection, bool persistNow)
		{
			string countKeyName = keyNamePrefix + "Count";
			if (collection != null)
			{
				int count=collection.Length;
				SetLocalMachineKeyData(subKey, countKeyName, "" + count, false);
				for (int ix=1; ix<=count; ix++)
				{
					string keyName = keyNamePrefix + ix;
					string keyValue = collection[ix - 1];
					SetLocalMachineKeyData(subKey, keyName, keyValue, false);
				}
			}
			else
			{
				SetLocalMachineKeyData(subKey, countKeyName, "0", false);
			}
			if (persistNow == true)
			{
				PersistAllNow();
			}
		}

		#endregion

		#region standard functions for managing access to security-sensitive functions

		protected string DomainUserName()
		{
			// Joins the domain and user name with a dot, e.g. domain MYDOM and user jdoe give
			// "MYDOM.jdoe".
			return NewString(System.Environment.UserDomainName + "." + System.Environment.UserName);
		}

		/// <summary>
		/// Prefixes a sub-key with the cleaned domain.user name, e.g. "MYDOM.jdoe.App".
		/// </summary>
		protected string UserQualifiedSubKey(string subKey)
		{
			return SafeDomainUserName() + "." + subKey;
		}

		/// <summary>
		/// Removes spaces and turns colons into hyphens, e.g. "MY DOM.a:b" becomes "MYDOM.a-b". The
		/// XML adapter uses the result as one step of an element path.
		/// </summary>
		protected string SafeDomainUserName()
		{
			string retVal = DomainUserName();
			retVal = retVal.Replace(" ", "");
			retVal = retVal.Replace(":", "-");
			return retVal;
		}

		#endregion

		#region abstract functions that must be implemented by all derived classes

		public abstract string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed);
		public abstract void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow);
		public abstract void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow);

		public abstract string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed);
		public abstract void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow);
		public abstract void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow);

		public abstract bool IsReadOnly();

		#endregion

		#region default implementations of some functions that can be overridden by some derived classes

		/// <summary>
		/// The collection setters call this once after all their writes; adapters that store data
		/// elsewhere override it to save.
		/// </summary>
		virtual public void PersistAllNow()
		{
			//do nothing by default!
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string strReturn = base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return strReturn;
		}

		/// <summary>
		/// Callers should check this before calling ResetAllValues; the base answers false, and its
		/// ResetAllValues only logs that it is not implemented.
		/// </summary>
		virtual public bool IsResettable()
		{
			return false;
		}

		virtual public void ResetAllValues()
		{
			Common.Logging.Logs.Dbg.LogNotImplemented(this, "ResetAllValues");
		}

		/// <summary>
		/// Likewise, the base reports no reload support, and its ReLoadAllValues only logs.
		/// </summary>
		virtual public bool IsReLoadable()
		{
			return false;
		}

		virtual public void ReLoadAllValues()
		{
			Common.Logging.Logs.Dbg.LogNotImplemented(this, "ReLoadAllValues");
		}

		#endregion

		#endregion
	}
}

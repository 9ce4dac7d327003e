/*
 * Keeps all configuration in one in-memory XmlDocument. Local-machine values live under
 * Root/LocalMachine, and current-user values live under Root/<domain.user>. A sub-key and key name
 * become a nested element path whose text is the value. Reads look the path up with
 * SelectSingleNode, writes create any missing elements and set the text, and removes delete the
 * element. XPath errors are logged and treated as a missing node. Saving is left to the abstract
 * SaveDocument, which is called on persistNow or PersistAllNow. Reset reloads an empty root.
 */
using System;
using System.Xml;
using Common.Util;

using Common.Logging;
using Common.BaseClasses;

namespace Common.Config.Adapters
{
	public abstract class XmlDocumentConfigurationAdapterBase : Common.Config.Adapters.ConfigurationAdapterBase
	{
		#region constants

		/// <summary>
		/// Empty document used at construction, after a failed parse and on reset.
		/// </summary>
		protected const string DEFAULT_XML = "<Root></Root>";

		private const string BASE_KEY 						= "Root";
		/// <summary>
		/// Evaluates to "Root/LocalMachine".
		/// </summary>
		private const string LOCAL_MACHINE_KEY				= BASE_KEY + "/" + "LocalMachine";

		#endregion

		#region member variables

		/// <summary>
		/// Created at field initialisation, so a document exists even when SetDocument is given
		/// null or LoadDefaultXml runs on the default instance.
		/// </summary>
		private XmlDocument m_document = new XmlDocument();

		#endregion

		#region constructors

		protected XmlDocumentConfigurationAdapterBase()
		{
			LoadDefaultXml();
		}

		protected XmlDocumentConfigurationAdapterBase(XmlDocument doc)
		{
			SetDocument(doc);
		}

		/// <summary>
		/// If the text fails to parse, the error is logged and the adapter starts from the empty
		/// root instead of throwing. Setting XmlResolver to null stops LoadXml from resolving
		/// external resources such as DTDs.
		/// </summary>
		protected XmlDocumentConfigurationAdapterBase(string xml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				SetDocument(doc);
			}
			catch (Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "Constructor", exc);
				LoadDefaultXml();
			}
		}

		#endregion

		#region methods that can be used by derived classes

		public XmlDocument GetDocument()
		{
			return m_document;
		}

		/// <summary>
		/// A null document is logged and ignored, so the previous document stays in use.
		/// </summary>
		protected void SetDocument(XmlDocument doc)
		{
			Common.Logging.Logs.Dbg.Log(doc, this, "SetDocument", "No document provided");
			if (doc != null)
			{
				m_document = doc;
			}
		}

		protected abstract void SaveDocument(XmlDocument doc);

		#endregion

		#region overridden methods from mom and pop

		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string strReturn = base.Dump(indenter, prefix);
			indenter.Indent();
			strReturn += Dump(indenter, m_document, "XML");
			indenter.UnIndent();
			return strReturn;
		}

		#endregion

		#region helpers

		virtual protected void LoadDefaultXml()
		{
			m_document.LoadXml(DEFAULT_XML);
		}

		/// <summary>
		/// Replaces the base no-op, so the inherited collection setters save the whole document
		/// once after their writes.
		/// </summary>
		override public void PersistAllNow()
		{
			SaveDocument(m_document);
		}

		#endregion

		#region functions for reading data from the configuration
		/// <summary>
		/// Turns backslash separators into XPath steps, e.g. "App\Ui" becomes "App/Ui". Null stays
		/// null.
		/// </summary>
		protected string GetXPathFromKeyPath(string keyPath)
		{
			string retVal = null;
			if (keyPath != null)
			{
				retVal=keyPath.Replace(@"\", "/");
			}
			return retVal;
		}

		/// <summary>
		/// Example: sub-key "App\Ui" and key "Width" give "Root/LocalMachine/App/Ui/Width". existed
		/// is cleared first, so a missing node or an invalid XPath returns null with existed false.
		/// The result is the element's InnerText, which is "" for an empty element.
		/// </summary>
		public override string GetLocalMachineKeyData(string subKey, string keyName, ref bool existed)
		{
			string retVal = null;
			existed = false;

			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			string xpath = LOCAL_MACHINE_KEY + "/" + subKey + "/" + keyName;
			XmlNode node = null;
			try
			{
				node =m_document.SelectSingleNode(xpath);
			}
			catch (System.Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "GetLocalMachineKeyData", exc);
			}
			if (node != null)
			{
				existed = true;
				retVal =NewString(node.InnerText);
			}
			return retVal;
		}

		#endregion

		#region functions for changing data in the configuration

		/// <summary>
		/// Missing elements along the path are created. If creation throws, the error is logged,
		/// ele stays null, and the value is not written or saved.
		/// </summary>
		public override void SetLocalMachineKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			XmlElement ele = null;
			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			try
			{
				XmlDocumentHelper.InsureFullXPathExists(m_document, LOCAL_MACHINE_KEY + "/" + subKey + "/" + keyName, ref ele);
				Common.Logging.Logs.Dbg.Log(ele, this, "SetLocalMachineKeyData", "Unable to find/create node");
			}
			catch (System.Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "SetLocalMachineKeyData", exc);
			}
			if (ele != null)
			{
				ele.InnerText =newValue;
				// Saves the entire document, not just this key.
				if (persistNow == true)
				{
					this.SaveDocument(m_document);
				}
			}
		}

		public override void RemoveLocalMachineKeyData(string subKey, string keyName, bool persistNow)
		{
			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			RemoveNode(LOCAL_MACHINE_KEY + "/" + subKey + "/" + keyName, persistNow);
		}

		#endregion

		#region generic mutator functions

		/// <summary>
		/// Same lookup as the local-machine getter, but rooted at CurrentUserKey(), so each domain
		/// user reads a separate subtree.
		/// </summary>
		public override string GetCurrentUserKeyData(string subKey, string keyName, ref bool existed)
		{
			string retVal = null;
			existed = false;

			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			string xpath =  CurrentUserKey() + "/" + subKey + "/" + keyName;
			XmlNode node = null;
			try
			{
				node =m_document.SelectSingleNode(xpath);
			}
			catch (System.Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "GetCurrentUserKeyData", exc);
			}
			if (node != null)
			{
				existed = true;
				retVal = NewString(node.InnerText);
			}
			return retVal;
		}

		/// <summary>
		/// Creates the path under the current user's subtree; the failure and persist rules match
		/// SetLocalMachineKeyData.
		/// </summary>
		public override void SetCurrentUserKeyData(string subKey, string keyName, string newValue, bool persistNow)
		{
			XmlElement ele = null;
			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			try
			{
				XmlDocumentHelper.InsureFullXPathExists(m_document, CurrentUserKey() + "/" + subKey + "/" + keyName, ref ele);
				Common.Logging.Logs.Dbg.Log(ele, this, "SetCurrentUserKeyData", "Unable to find/create node");
			}
			catch (System.Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "SetCurrentUserKeyData", exc);
			}
			if (ele != null)
			{
				ele.InnerText =newValue;
				if (persistNow == true)
				{
					this.SaveDocument(m_document);
				}
			}
		}

		public override void RemoveCurrentUserKeyData(string subKey, string keyName, bool persistNow)
		{
			subKey = GetXPathFromKeyPath(GetFullSubKey(subKey));
			RemoveNode(CurrentUserKey() + "/" + subKey + "/" + keyName, persistNow);
		}

		public override bool IsReadOnly()
		{
			return false;
		}

		/// <summary>
		/// Only the first node matching the path is removed. When nothing matches, nothing is
		/// removed and nothing is saved, even with persistNow true.
		/// </summary>
		private void RemoveNode(string xpath, bool persistNow)
		{
			XmlNode node = null;
			try
			{
				node =m_document.SelectSingleNode(xpath);
			}
			catch (System.Exception exc)
			{
				Common.Logging.Logs.Dbg.LogExceptionError(this, "RemoveNode", exc);
			}
			if (node != null)
			{
				node.ParentNode.RemoveChild(node);
				if (persistNow == true)
				{
					this.SaveDocument(m_document);
				}
			}
		}

		#endregion

		#region standard functions for managing access to security-sensitive functions (not overridden)

		/// <summary>
		/// Example: "Root/MYDOM.jdoe".
		/// </summary>
		protected string CurrentUserKey()
		{
			return BASE_KEY + "/" + SafeDomainUserName();
		}

		#endregion

		#region helpers - default implementations of functions that can be overridden in derived classes

		override public bool IsResettable()
		{
			return true;
		}

		/// <summary>
		/// Replaces the whole document in memory, including every user's subtree. The change
		/// reaches storage only through a later SaveDocument call.
		/// </summary>
		public override void ResetAllValues()
		{
			LoadDefaultXml();
		}

		override public bool IsReLoadable()
		{
			return false;
		}

		override public void ReLoadAllValues()
		{
		}

		#endregion
	}
}

/*
 * Wraps one XmlNode and gives subclasses null-tolerant reads of its text, its attributes, and the
 * text or attributes of a child element found by XPath. The readers return null, or 0 for the
 * float, when the node, path, child or attribute is missing or a lookup throws. The XPath-based
 * readers all go through the overridable GetChildElement.
 */
using System;
using System.Xml;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Xml
{
	/// <summary>
	/// Summary description for XmlNodeBase.
	/// </summary>
	public class XmlNodeBase : BaseClass
	{
		private XmlNode m_node;
		
		public XmlNodeBase(XmlNode node) : base()
		{
			// A null node is stored as it is, and later reads then return null.
			Logs.Dbg.Log(node, this, "Constructor", "No XmlNode provided");
			m_node = node;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, m_node, "The Node");
			indenter.UnIndent();
			return s;
		}
		
		protected string GetAttributeValue(string attributeName)
		{
			string val = null;
			Logs.Dbg.Log(m_node, this, "GetAttributeValue", "No node available");
			if (m_node != null)
			{
				try
				{
					// Attributes is null on nodes that are not elements, and the empty catch turns
					// the resulting exception into a null result.
					XmlAttribute attribute = m_node.Attributes[attributeName];
					if (attribute != null)
					{
						val = attribute.InnerText;
					}
				}
				catch
				{
				}
			}
			return val;
		}

		protected string GetNodeValue()
		{
			string val = null;
			Logs.Dbg.Log(m_node, this, "GetNodeValue", "No node available");
			if (m_node != null)
			{
				val = m_node.InnerText;
			}
			return val;
		}
		
		protected XmlNode GetNode()
		{
			return m_node;
		}
		
		protected string GetAttributeValue(string childElementXPath, string attributeName)
		{
			string val = null;
			Logs.Dbg.Log(m_node, this, "GetAttributeValue", "No node available");
			if (m_node != null)
			{
				Logs.Dbg.Log(childElementXPath, this, "GetAttributeValue", "No child element XPath provided");
				if (childElementXPath != null)
				{
					XmlElement childElement = GetChildElement(childElementXPath);
					if (childElement != null)
					{
						try
						{
							XmlAttribute attribute = childElement.Attributes[attributeName];
							if (attribute != null)
							{
								val = attribute.InnerText;
							}
						}
						catch
						{
						}
					}
				}
			}
			return val;
		}

		protected string GetElementValue(string childElementXPath)
		{
			string val = null;
			Logs.Dbg.Log(m_node, this, "GetElementValue", "No node available");
			if (m_node != null)
			{
				Logs.Dbg.Log(childElementXPath, this, "GetElementValue", "No name provided");
				if (childElementXPath != null)
				{
					XmlElement childElement = GetChildElement(childElementXPath);
					if (childElement != null)
					{
						val = childElement.InnerText;
					}
				}
			}
			return val;
		}
		
		protected virtual XmlElement GetChildElement(string childElementXPath)
		{
			XmlElement childElement = null;
			Logs.Dbg.Log(m_node, this, "GetChildElement", "No node available");
			if (m_node != null)
			{
				Logs.Dbg.Log(childElementXPath, this, "GetChildElement", "No child element XPath provided");
				if (childElementXPath != null)
				{
					try
					{
						// Only the first match is used. An invalid XPath, or a match that is not
						// an element so the cast fails, is swallowed and gives null.
						childElement = (XmlElement) m_node.SelectSingleNode(childElementXPath);
					}
					catch
					{
					}
				}
			}
			return childElement;
		}

		protected float GetChildElementFloat(string childElementXPath)
		{
			// Returns 0 both when the element is missing and when its text converts to 0, so
			// callers cannot tell these cases apart.
			float f = 0;
			string str = GetElementValue(childElementXPath);
			if (str != null)
			{
				Converter.Values.Value val = new Converter.Values.Value(str);
				f = val.AsFloat();
			}
			return f;
		}
	}
}

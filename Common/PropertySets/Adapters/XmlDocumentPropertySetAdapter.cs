/*
 * Keeps properties as elements in an XML document. GetValue and SetValue both go through
 * GetPropertyElement. On each call it selects the parent node by XPath, then scans that node's
 * direct children for the first element with the property name whose name attribute equals
 * key.ToString(). SetValue appends a new element when none matches. Values always read back as
 * strings: SetValue("size", 5) stores <property name="size">5</property>, and GetValue("size")
 * returns "5". A null value is stored as "", so it reads back as "" rather than null.
 */
using System;
using System.Xml;
using Common.BaseClasses;
using Common.Logging;

namespace Common.PropertySets.Adapters
{
	/// <summary>
	/// Keeps properties in an XML document: under the node the XPath selects, each
	/// property is an element (of the property element name) whose "name" attribute
	/// is the key and whose text is the value.
	/// </summary>
	public class XmlDocumentPropertySetAdapter : PropertySetAdapterBase
	{
		private const string NAME_ATTRIBUTE = "name";

		private XmlDocument m_document;
		private string m_xPathToParentOfProperties;
		private string m_propertyElementName;

		public XmlDocumentPropertySetAdapter()
			: this(null, "/properties", "property")
		{
		}

		public XmlDocumentPropertySetAdapter(XmlDocument documentToUse, string xPathToParentOfProperties, string propertyElementName)
		{
			Logs.Dbg.Log(xPathToParentOfProperties, this, "Constructor", "No XPath provided");
			Logs.Dbg.Log(propertyElementName, this, "Constructor", "No property element name provided");
			m_xPathToParentOfProperties = xPathToParentOfProperties;
			m_propertyElementName = propertyElementName;
			// The fresh document has only a "properties" root element. With any XPath other than
			// one that selects it, no parent is found, and SetValue stores nothing.
			if (documentToUse == null)
			{
				documentToUse = new XmlDocument();
				documentToUse.LoadXml("<properties/>");
			}
			m_document = documentToUse;
		}

		public XmlDocument Document
		{
			get { return m_document; }
			// With a null document, GetValue returns null and SetValue does nothing.
			set { m_document = value; }
		}

		public override object GetValue(object key)
		{
			XmlElement property = GetPropertyElement(key, false);
			return (property != null) ? property.InnerText : null;
		}

		public override void SetValue(object key, object val)
		{
			XmlElement property = GetPropertyElement(key, true);
			if (property != null)
			{
				property.InnerText = (val != null) ? val.ToString() : "";
			}
		}

		private XmlElement GetPropertyElement(object key, bool createItIfNecessary)
		{
			XmlElement property = null;
			XmlNode parent = (m_document != null && key != null) ? m_document.SelectSingleNode(m_xPathToParentOfProperties) : null;
			Logs.Dbg.Log(parent, this, "GetPropertyElement", "No node at " + m_xPathToParentOfProperties);
			if (parent != null)
			{
				foreach (XmlNode node in parent.ChildNodes)
				{
					XmlElement element = node as XmlElement;
					// The comparisons are exact and case-sensitive. Only direct children of the
					// parent are searched.
					if (element != null && element.Name == m_propertyElementName && element.GetAttribute(NAME_ATTRIBUTE) == key.ToString())
					{
						property = element;
						break;
					}
				}
				if (property == null && createItIfNecessary)
				{
					property = m_document.CreateElement(m_propertyElementName);
					property.SetAttribute(NAME_ATTRIBUTE, key.ToString());
					parent.AppendChild(property);
				}
			}
			return property;
		}
	}
}

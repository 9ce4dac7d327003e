/*
 * Contract for getting node text from either an XML element or an XML attribute.
 */
using System.Xml;

namespace CommonWin.Xml {
	public interface IXmlTreeNodeTextInterface {
		string GetNodeText(XmlElement node);
		string GetNodeText(XmlAttribute node);
   }
}

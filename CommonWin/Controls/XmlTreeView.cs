using System.Windows.Forms;
using System.Xml;

namespace CommonWin.Controls
{
    /// <summary>
    /// A tree view showing an xml document: a node an element (with its attributes),
    /// the text of an element as its tag.
    /// </summary>
    public class XmlTreeView : TreeObjectTreeView
    {
        public void SetDocument(XmlDocument doc)
        {
            // This does not touch the tree from GetTree. A later notification from that tree runs
            // LoadTree and replaces the xml nodes.
            BeginUpdate();
            Nodes.Clear();
            if (doc != null && doc.DocumentElement != null) AddNode(Nodes, doc.DocumentElement);
            if (OpenAllNodes) ExpandAll();
            EndUpdate();
        }

        private void AddNode(TreeNodeCollection nodes, XmlNode xmlNode)
        {
            // Only elements become nodes. Text, comments and other nodes add nothing themselves.
            if (xmlNode is XmlElement)
            {
                string text = xmlNode.Name;
                // Attribute values go in unescaped; for example, <a id="1"> shows as: a id="1".
                foreach (XmlAttribute attribute in xmlNode.Attributes) text += " " + attribute.Name + "=\"" + attribute.Value + "\"";
                TreeNode node = new TreeNode(text);
                // InnerText joins the text of all descendants, not only direct text.
                node.Tag = xmlNode.InnerText;
                nodes.Add(node);
                foreach (XmlNode child in xmlNode.ChildNodes) AddNode(node.Nodes, child);
            }
        }
    }
}

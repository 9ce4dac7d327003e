using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using CommonWin.Controls.Standard;
using System;
using System.Windows.Forms;
using System.Xml;


namespace CommonWin.Xml
{
	/// <summary>
	/// Encapsulates an xml tree node
	/// </summary>
	public class XmlTreeNode : TreeNodeBase, IXmlTreeNodeTextInterface
	{
        #region Constructors and Destructor

		/// <summary>
		/// Basic constructor
		/// </summary>
        protected XmlTreeNode()
        {
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="node"></param>
        public XmlTreeNode(XmlElement node, bool showElementValues, bool showAttributes, bool showAttributeValues) : base()
        {
            // Call the default implementations for the text interface
            SetTreeNodeTextInterface(this);

            // Initialize the visibility flags
            m_showElementValues = showElementValues;
            // The flags and the text interface must be set before SetNode, because SetNode builds
            // Text and every child node at once and reads both. Calling SetNode earlier would
            // build with all flags false.
            m_showAttributes = showAttributes;
            m_showAttributeValues = showAttributeValues;

            // Call the common build setup
            SetNode(node);
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="node"></param>
        public XmlTreeNode(XmlAttribute node, bool showElementValues, bool showAttributes, bool showAttributeValues) : base()
        {
            // Call the default implementations for the text interface
            SetTreeNodeTextInterface(this);

            // Initialize the visibility flags
            m_showElementValues = showElementValues;
            // Same order as above: flags first, then SetNode, which reads them while building.
            m_showAttributes = showAttributes;
            m_showAttributeValues = showAttributeValues;

            // Call the common build setup
            SetNode(node);
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="node"></param>
        /// <param name="inter"></param>
        public XmlTreeNode(XmlElement node, IXmlTreeNodeTextInterface inter, bool showElementValues, bool showAttributes, bool showAttributeValues) : base()
        {
            // Set the text interface
            SetTreeNodeTextInterface(inter);

            // Initialize the visibility flags
            m_showElementValues = showElementValues;
            m_showAttributes = showAttributes;
            m_showAttributeValues = showAttributeValues;

            // Call the common build setup
            SetNode(node);
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="node"></param>
        /// <param name="inter"></param>
        public XmlTreeNode(XmlAttribute node, IXmlTreeNodeTextInterface inter, bool showElementValues, bool showAttributes, bool showAttributeValues) : base()
        {
            // Set the text interface
            SetTreeNodeTextInterface(inter);

            // Initialize the visibility flags
            m_showElementValues = showElementValues;
            m_showAttributes = showAttributes;
            m_showAttributeValues = showAttributeValues;

            // Call the common build setup
            SetNode(node);
        }
        #endregion


		#region Attributes

        // XmlNode we are encapsulating
        private XmlNode                    m_node;

        // Understands how to get the display text for a node
        private IXmlTreeNodeTextInterface  m_textIF;

        // Show element values or not
        private bool                       m_showElementValues;

        // Show attributes or not
        private bool                       m_showAttributes;

        // Show attribute values or not
        private bool                       m_showAttributeValues;

		#endregion


        #region Methods

        /// <summary>
        /// Builds the node
        /// </summary>
        /// <param name="node"></param>
        protected void BuildNode(XmlElement node)
        {
            // Must have an xml document
            Logs.Dbg.Log(node, this, "BuildNode", "No XML node provided");
            // With a null element, Text is left as it was and no children are built.
            if (node != null)
            {
                // If we have a text interface, create a specialized construction
                if (m_textIF != null)
                {
                    Text = m_textIF.GetNodeText(node);
                }
                else
                {
                    // Reached only when no interface was ever set, such as after the protected
                    // constructor.
                    Text = GetNodeText(node);
                }

                // Build the child nodes
                BuildChildNodes();
            }
        }

        /// <summary>
        /// Builds the node
        /// </summary>
        /// <param name="node"></param>
        protected void BuildNode(XmlAttribute node)
        {
            // Must have an xml document
            Logs.Dbg.Log(node, this, "BuildNode", "No XML node provided");
            if (node != null)
            {
                // If we have a text interface, create a specialized construction
                if (m_textIF != null)
                {
                    // Attributes get text only; they never get child tree nodes.
                    Text = m_textIF.GetNodeText(node);
                }
                else
                {
                    Text = GetNodeText(node);
                }
            }
        }

        /// <summary>
        /// Builds the child nodes for this XML tree node
        /// </summary>
        protected void BuildChildNodes()
        {
            // Make sure that we have a valid node
            if (m_node != null)
            {
                // Go through the children of the node and add them as children of our own
                if (m_showAttributes)
                {
                    // Dump the attributes also
                    XmlAttributeCollection attribs = m_node.Attributes;
                    // XmlNode.Attributes is null for nodes other than elements.
                    if (attribs != null)
                    {
                        int numAttributes = attribs.Count;
                        for (int i = 0; i < numAttributes; i++)
                        {
                            // Get the current attribute
                            XmlAttribute currAttrib = attribs[i];
                            if (currAttrib != null)
                            {
                                // Children are built with the default text interface, not
                                // m_textIF, but inherit all three flags. Their constructor clones
                                // the attribute again.
                                XmlTreeNode newNode = new XmlTreeNode(currAttrib, m_showElementValues, m_showAttributes, m_showAttributeValues);
                                Nodes.Add(newNode);
                            }
                        }
                    }
                }

                // Now go through the children of the element, which could be element nodes, etc.
                XmlNodeList childNodes = m_node.ChildNodes;
                if (childNodes != null)
                {
                    int numNodes = childNodes.Count;
                    for (int i = 0; i < numNodes; i++)
                    {
                        // Get the child node
                        XmlNode childNode = childNodes[i];
                        if (childNode != null)
                        {
                            // Process the node based on its type
                            XmlNodeType nodeType = childNode.NodeType;
                            // Only element children become tree nodes. Text, CDATA, comments and
                            // processing instructions are skipped, so element text shows only
                            // through the node text or Tag.
                            switch (nodeType)
                            {
                                case XmlNodeType.Element:
                                {
                                    // Each new child node deep-clones this element again. An
                                    // element at depth 3 is therefore copied three times in all,
                                    // once per level.
                                    XmlElement childElement = (XmlElement)childNode;

                                    // Create a child node for the element
                                    XmlTreeNode newNode = new XmlTreeNode(childElement, m_showElementValues, m_showAttributes, m_showAttributeValues);

                                    // Add the element value if there is a value present
                                    string innerXml = childElement.InnerXml;
                                    // Tag is set only for leaf content, meaning inner XML that is
                                    // non-empty and has no markup. For <a>5</a> Tag is "5"; for
                                    // <a><b/></a> or <a><!--x-->5</a> no Tag is set. InnerXml
                                    // keeps entities escaped, so <a>x&amp;y</a> gives "x&amp;y".
                                    if (!HelperClassBase.EmptyObject(innerXml) && innerXml.IndexOf("<") < 0)
                                    {
                                        newNode.Tag = innerXml;
                                    }
                                    Nodes.Add(newNode);
                                    break;
                                }
                                default:
                                    break;
                            }


                        }
                    }
                }
            }
        }

		/// <summary>
		/// Override the GetNodeText method
		/// </summary>
		/// <param name="node"></param>
        public string GetNodeText(XmlElement node)
        {
            // Declare local result
            string result = "<null>";

            // Make sure that we are dealing with a valid node
            if (node != null)
            {
                result = node.Name;

                // Possibly add the element value
                if (m_showElementValues)
                {
                    // InnerText joins the text of all descendants, so a parent shows its
                    // children's text too: <a><b>1</b><c>2</c></a> displays as a ["12"].
                    result += " [\"" + node.InnerText + "\"]";
                }
            }

            // Return the result
            return result;
        }

		/// <summary>
		/// Override the GetNodeText method
		/// </summary>
		/// <param name="node"></param>
        public string GetNodeText(XmlAttribute node)
        {
            // Declare local result
            string result = "<null>";

            // Make sure that we are dealing with a valid node
            if (node != null)
            {
                // Attributes display as [id="7"], or as [id] when values are hidden.
                result = "["+ node.Name;

                // Possibly add the element value
                if (m_showAttributeValues)
                {
                    result += "=\"" + node.Value + "\"";
                }

                // End the format
                result += "]";
            }

            // Return the result
            return result;
        }

		/// <summary>
		/// Obtains the current node of the tree
		/// </summary>
        public XmlNode GetCopyOfNode()
        {
            // Declare local result
            XmlNode result = null;

            // Make sure that there is a valid node to return
            if (m_node != null)
            {
                // Returns the clone stored by SetNode itself, not a fresh copy. Changes made by
                // the caller alter this node's stored XML but not its already built Text. The
                // result is null until SetNode runs.
                result = m_node;
            }

            // Return the result
            return result;
        }
		#endregion


        #region IXmlTreeNodeTextInterface Methods

        /// <summary>
        /// Sets the node
        /// </summary>
        /// <param name="node"></param>
        public void SetNode(XmlElement node)
        {
            // Save off a copy of the node
            m_node = (XmlElement)node.Clone();

            // Build the node
            BuildNode((XmlElement)m_node);
        }

        /// <summary>
        /// Sets the node
        /// </summary>
        /// <param name="node"></param>
        public void SetNode(XmlAttribute node)
        {
            // Save off a copy of the node
            m_node = (XmlAttribute)node.Clone();

            // Build the node
            BuildNode((XmlAttribute)m_node);
        }

        /// <summary>
        /// Sets the tree node text interface
        /// </summary>
        /// <param name="inter"></param>
        public void SetTreeNodeTextInterface(IXmlTreeNodeTextInterface inter)
        {
            // One implementation will suffice
			if (inter == null)
			{
				// A null interface falls back to this node's own GetNodeText overloads, so after
				// any public constructor m_textIF is never null.
				m_textIF = this;
			}
			else
			{
				m_textIF = inter;
			}
        }
        #endregion
		

		#region TreeNodeBase Overridden Methods

		/// <summary>
		/// Dumps the object to a StringBuilder
		/// </summary>
		/// <param name="indenter"></param>
		/// <param name="prefix"></param>
        /// <returns></returns>
        public override string Dump(Indentation indenter, string prefix)
        {
            // Indent and UnIndent must stay paired so the shared indenter is back at the caller's
            // level on return.
            string result = LoggingHelper.BasicDumpWithName(indenter, this, prefix).ToString() + Environment.NewLine;
            indenter.Indent();
            result += LoggingHelper.Dump(indenter, IsVisible, "IsVisible");
            indenter.UnIndent();
            return result;
        }
        #endregion
	}
}

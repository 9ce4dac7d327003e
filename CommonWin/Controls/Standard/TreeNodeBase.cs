using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;
using System;
using System.Windows.Forms;


namespace CommonWin.Controls.Standard
{
    /// <summary>
    /// Exists to conform to the CommonWin initialization standard
    /// And also to provide built-in services for visual mode and name usage
    /// </summary>
    public class TreeNodeBase : TreeNode, IControlBase, IVisualModeUser, IDumpInterface
    {
        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public TreeNodeBase() : base()
        {
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="text"></param>
        public TreeNodeBase(string text) : base(text)
        {
        }

        /// <summary>
        /// Basic construction
        /// </summary>
        /// <param name="text"></param>
        /// <param name="imageIndex"></param>
        /// <param name="selectedImageIndex"></param>
        public TreeNodeBase(string text, int imageIndex, int selectedImageIndex) : base (text, imageIndex, selectedImageIndex)
        {
        }
        #endregion


        #region Methods

        /// <summary>
        /// Gets the parent form of this button base
        /// </summary>
        /// <returns></returns>
        protected virtual Form GetParentForm()
        {
            return FormHelper.GetParentForm(this);
        }

        /// <summary>
        /// Gets the parent form of this button base as a FormBase
        /// </summary>
        /// <returns></returns>
        protected virtual FormBase GetParentFormBase()
        {
            return FormHelper.GetParentFormBase(this);
        }
        #endregion


        #region IControlBase Methods

        /// <summary>
        /// Called after controls have been created and all other construction has taken place
        /// </summary>
        public virtual void OnCreateControl()
        {
            // Recursive initialization also required
            if (Nodes != null)
            {
                // The count is read once before the loop. A child that is not a TreeNodeBase is
                // logged and skipped.
                int numNodes = Nodes.Count;
                for (int i = 0; i < numNodes; i++)
                {
                    TreeNodeBase childNode = null;
                    try
                    {
                        childNode = (TreeNodeBase)Nodes[i];
                    }
                    catch (Exception e)
                    {
                        Logs.Dbg.LogExceptionError(this, "OnCreateControl", e);
                        Logs.Dbg.Log(this, "OnCreateControl", "TreeNodeBase children should all be TreeNodeBase objects");
                    }
                    if (childNode != null)
                    {
                        // Children are initialized before this node registers with ControlHelper.
                        // The order is therefore bottom-up: the deepest nodes first, this node
                        // last.
                        childNode.OnCreateControl();
                    }
                }
            }

            // Perform global control initializations
            ControlHelper.OnControlCreated(this);
        }

        /// <summary>
        /// Hook for adding to the treeview (object order updated automatically)
        /// </summary>
        /// <param name="node"></param>
        public virtual void Add(TreeNodeBase node)
        {
            // Lot the action
            Logs.Dbg.Log(node, this, "Add", "No node to add");
            // The node is attached first and initialized afterwards. Its own children are
            // initialized through the same recursion.
            if (node != null)
            {
                // Add the node
                this.Nodes.Add(node);

                // Perform initialization
                node.OnCreateControl();
            }
        }

        /// <summary>
        /// Hook for adding to the treeview (object order updated automatically)
        /// </summary>
        /// <param name="node"></param>
        public virtual void InsertAt(int index, TreeNodeBase node)
        {
            // Lot the action
            Logs.Dbg.Log(node, this, "InsertAt", "No node to insert");
            // As in Add, the node is inserted first and initialized afterwards.
            if (node != null)
            {
                // Add the node
                this.Nodes.Insert(index, node);

                // Perform initialization
                node.OnCreateControl();
            }
        }

        /// <summary>
        /// Called when a node gets selected
        /// </summary>
        /// <returns></returns>
        public virtual bool ProcessNodeSelection()
        {
            // The base version logs and returns true. Subclasses override this to handle
            // selection.
            bool result = true;

            Logs.Dbg.LogNotImplemented(this, "ProcessNodeSelection");

            return result;
        }

        /// <summary>
        /// Gets the tree node type
        /// </summary>
        /// <returns></returns>
        public virtual int GetTreeNodeType()
        {
            // The base node type is 0. Subclasses override this to tell their node kinds apart.
            return 0;
        }

        /// <summary>
        /// Gets the tree node type OID string (a string that identifies the object actually being referenced
        /// by this tree node, be it an enumeration item, a workspace, etc.)
        /// </summary>
        /// <returns></returns>
        public virtual string GetTreeNodeOIDString()
        {
            // The base returns null, so callers have to handle a null identifier.
            return null;
        }

		/// <summary>
		/// Dumps the object
		/// </summary>
		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}

		/// <summary>
		/// Dumps the object to a StringBuilder
		/// </summary>
		/// <param name="indenter"></param>
		/// <param name="prefix"></param>
        /// <returns></returns>
        public virtual string Dump(Indentation indenter, string prefix)
        {
            // TreeNode has no Visible property. IsVisible is read-only and reflects whether the
            // node is currently shown, which depends on expansion and scrolling.
            string result = LoggingHelper.BasicDumpWithName(indenter, this, prefix).ToString() + Environment.NewLine;
            indenter.Indent();
            result += LoggingHelper.Dump(indenter, IsVisible, "IsVisible");
            indenter.UnIndent();
            return result;
        }


        #endregion


        #region IVisualModeUser Methods

        /// <summary>
        /// Handles when the visual mode is determined for this control base
        /// </summary>
        public void OnVisualModeOfParentChanged()
        {
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
        }
        #endregion


        #region INameUser Methods

        /// <summary>
        /// Gets the name 
        /// </summary>
        public string GetName()
        {
            // The name comes from the node text. It changes with Text, and nodes with the same
            // text return the same name.
            return "TreeNode." + this.Text;
        }

        /// <summary>
        /// Sets the visual mode
        /// </summary>
        public void SetVisualMode(VisualMode mode)
        {
            // TreeNode has no Visible or Enabled to set, so every known mode leaves the node
            // unchanged. Only unlisted values are logged.
            switch (mode)
            {
                case VisualMode.INVISIBLE:
                    break;

                case VisualMode.EDIT:
                    break;

                case VisualMode.VIEW:
                    break;

                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
                    break;
            }
        }

        /// <summary>
        /// Sets the name of this item
        /// </summary>
        /// <param name="name"></param>
        public void SetName(string name)
        {
            // This only logs. GetName is built from Text, so it would not reflect a set name
            // anyway.
            Logs.Dbg.LogNotImplemented(this, "SetName");
        }
        #endregion


        #region IColorSetUser Implementation

		/// <summary>
		/// Gets or sets the color set type
		/// </summary>
		public ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			set
			{
				// Colors are reapplied on every assignment, even when the value is unchanged.
				m_colorSetType = value;

				// Implement the changes
				ControlHelper.SetControlColors(this);
			}
		}

        ColorSetType m_colorSetType = ColorSetType.Default;
        #endregion

        #region IColorSetUser Accessor Methods

        /// <summary>
        /// Gets the color set type
        /// </summary>
        /// <returns></returns>
        public ColorSetType GetColorSetType()
        {
            return m_colorSetType;
        }
        #endregion
    }
}

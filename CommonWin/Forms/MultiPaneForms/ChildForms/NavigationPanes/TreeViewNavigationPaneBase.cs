/*
 * Shows multi-pane entities as nodes of a TreeView and selects them again by the entity each node
 * carries. InsertSelectionControlAt turns an entity into a node through CreateTreeNodeFrom. It
 * places the node under a given parent node, or at the root of the tree that GetDominantTreeView
 * returns, and then calls AddNavigatedItemToParentsIfNotPresent. SetSelectionByTagValue later
 * walks that same tree with FindNodeByTag, matching the entity stored in each node's Tag. A
 * subclass has to supply the tree by overriding GetDominantTreeView; the inherited version returns
 * null, so root insertions and selection then do nothing.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.Util;
using Common.Logging;
using CommonWin.Util;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	public class TreeViewNavigationPaneBase : CommonWin.Forms.MultiPaneForms.ChildForms.TreeViewChildMultiPaneFormBase
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //---------------------------------------------------------------------------
        public TreeViewNavigationPaneBase() : base()
        {
            InitializeComponent();
        }
        //---------------------------------------------------------------------------
        public TreeViewNavigationPaneBase(NavigationPaneAutoLoadType autoLoadType) : base()
        {
            InitializeComponent();

            // AutoLoadType is set only after the designer setup has run, so the caller's value is
            // the one that stays.
            AutoLoadType = autoLoadType; 
        }

        #region Implementation of abstract methods inherited from base classes
        //---------------------------------------------------------------------------
        protected override void InsertSelectionControlAt(object toNode, int index, IMultiPaneEntity navigatedItem)
        {
            // Any exception from building or inserting the node is caught and logged here and is
            // not passed on, so a caller gets no sign that the insertion failed.
            try
            {
                Logs.Dbg.Log(navigatedItem, this, "InsertSelectionControlAt", "No navigated item provided");
                if (navigatedItem != null)
                {
                    TreeNode toInsert = CreateTreeNodeFrom(navigatedItem);
                    Logs.Dbg.Log(toInsert, this, "InsertSelectionControlAt", "No TreeNode created from the navigated item");
                    if (toInsert != null)
                    {
                        // A toNode that is not a TreeNode, including null, is treated as no parent
                        // at all, and the node goes to the root of the dominant tree instead.
                        if (toNode != null && toNode is TreeNode)
                        {
                            TreeNode tn = (TreeNode)toNode;

                            // A negative index means no position was given: -1 appends the node
                            // after the existing children, while 0 puts it first.
                            if (index >= 0)
                            {
                                tn.Nodes.Insert(index, toInsert);
                            }// else the client does not provide an insertion point so we simply add it...
                            else
                            {
                                tn.Nodes.Add(toInsert);
                            }
                        }// else the client neglects to provide an insertion point so we simply add it...
                        else
                        {
                            TreeView treeView = GetDominantTreeView(); 
                            Logs.Dbg.Log(treeView, this, "InsertSelectionControlAt", "No dominant TreeView found");
                            // Without a dominant TreeView the node is not placed anywhere, though
                            // the call after this branch still runs.
                            if (treeView != null)
                            {
                                if (index >= 0)
                                {
                                    treeView.Nodes.Insert(index, toInsert);
                                }
                                else
                                {
                                    treeView.Nodes.Add(toInsert);
                                }
                            }
                        }
                        AddNavigatedItemToParentsIfNotPresent(navigatedItem); 
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError(this, "InsertSelectionControlAt", e); 
            }
        }
        //---------------------------------------------------------------------------
        protected TreeNode CreateTreeNodeFrom(IMultiPaneEntity navigatedItem)
        {
            TreeNode node = null;

            Logs.Dbg.Log(navigatedItem, this, "CreateTreeNodeFrom", "No navigated item provided");
            if (navigatedItem != null)
            {
                // Both image keys get the same value, so the icon stays the same when the node is
                // selected. Tag keeps the entity itself, so FindNodeByTag can find this node again
                // by reference.
                node = new TreeNode(navigatedItem.GetTitle());
                node.ImageKey = navigatedItem.GetImageKey();
                node.SelectedImageKey = navigatedItem.GetImageKey();
                node.Tag = navigatedItem;             
            }
            return node; 
        }

        //-------------------------------------------------------------------
        public override void SetSelectionByTagValue(object tagValue)
        {
            TreeView tv = GetDominantTreeView(); 
            if (tv != null)
            {
                // If no node carries the value, the current selection is left as it is.
                TreeNode found = FindNodeByTag(tv.Nodes, tagValue);
                if (found != null)
                {
                    tv.SelectedNode = found;
                }
            }
        }

        //-------------------------------------------------------------------
        private TreeNode FindNodeByTag(TreeNodeCollection nodes, object tagValue)
        {
            // Depth-first and pre-order: each node is tested before its children, and the first
            // match wins. For a root A with children A1 and A2 and a second root B, the order is
            // A, A1, A2, B.
            foreach(TreeNode node in nodes)
            {
                // Both operands are typed object, so == compares references: only the very
                // instance stored in Tag matches, and an equal but separate object or a boxed
                // number does not.
                if(node.Tag == tagValue)
                {
                    return node;
                }
                TreeNode found = FindNodeByTag(node.Nodes, tagValue);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion 

        #region Windows Forms Designer generated code

        //---------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "TreeViewNavigationPaneBase";
        }
        #endregion
    }
}

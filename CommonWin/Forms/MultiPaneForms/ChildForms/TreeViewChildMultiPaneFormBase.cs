/*
 * Base for child panes that show their content in a TreeView. It can clear that tree but leaves
 * finding the tree to subclasses. GetDominantTreeView and SetSelectionByTagValue here only log
 * that they are not implemented, so a subclass must override them for the pane to work.
 */
using System.Windows.Forms;
using Common;
using Common.Util;
using Common.Logging;
using CommonWin.Util;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	public class TreeViewChildMultiPaneFormBase : CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes.NavigationPaneBase
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //---------------------------------------------------------------------------
        public TreeViewChildMultiPaneFormBase()
        {
            InitializeComponent();
        }

        #region Implementation of abstract methods inherited from base classes
        //---------------------------------------------------------------------------
        public override void ClearSelections()
        {
            // Clearing the selections removes every node from the tree, not just the highlight;
            // with no dominant tree nothing happens apart from the log entry.
            TreeView tv = GetDominantTreeView(); 
            Logs.Dbg.Log(tv, this, "ClearSelections", "No dominant TreeView found");
            if (tv != null)
            {
                tv.Nodes.Clear();
            }
        }
        //---------------------------------------------------------------------------
        public virtual TreeView GetDominantTreeView()
        {
            // The default logs and returns null, so ClearSelections skips its work until a
            // subclass returns a real tree.
            Logs.Dbg.LogNotImplemented(this, "GetDominantTreeView");
            return null; 
        }

        //-------------------------------------------------------------------
        public override void SetSelectionByTagValue(object tagValue)
        {
            // Only logs; TreeViewNavigationPaneBase overrides this with a search of the dominant
            // tree.
            Logs.Dbg.LogNotImplemented(this, "SetSelectionByTagValue");  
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
            this.Text = "TreeDisplayChildMultiPaneFormBase";
        }
        #endregion
    }
}

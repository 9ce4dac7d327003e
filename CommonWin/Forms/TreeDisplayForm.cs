/*
 * A tool window that shows a tree view with a caption, a value line and two buttons, and opens as
 * a topmost window. Selecting a node shows its Tag's ToString in the value labels, hiding them
 * when there is none, and then calls OnTreeViewSelectionChanged for derived classes.
 * RepositionControls lays out the controls from the form size on load and on each resize. When
 * AllowedToClose is false, closing through the button or the window hides the form instead. A
 * caller can pass its own TreeObjectTreeView, which takes the designer tree's place and layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Common;
using Common.Logging;
using Common.Util;
using Common.Trees;
using CommonWin.Controls;
using CommonWin.Util;

namespace CommonWin.Forms
{
	/// <summary>
	/// Summary description for TreeDisplayForm.
	/// </summary>
	public class TreeDisplayForm : FormBase
	{
		private System.Windows.Forms.Label lblCaption;
		private CommonWin.Controls.TreeObjectTreeView treTree;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAlwaysOnTop;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Label lblValueValue;

		/// <summary>
		/// Pixel margins used by RepositionControls between the form edges and the controls and
		/// between stacked controls.
		/// </summary>
		private const int TOP_GAP			= 20;
		private const int BOTTOM_GAP		= 20;
		private const int VERT_CONTROL_GAP	= 20;
		private const int LEFT_GAP			= 20;
		private const int RIGHT_GAP			= 20;
		private const int CENTER_GAP		= 20;

		private bool				m_allowedToClose	= true;
		/// <summary>
		/// True by default, and both constructors call UpdateAlwaysOnTop, so the form opens
		/// TopMost.
		/// </summary>
		private bool				m_alwaysOnTop		= true;


		public TreeDisplayForm() : base()
		{
			InitializeComponent();

			this.Text	= ApplicationHelper.ProductName();

			UpdateAlwaysOnTop();
		}

		/// <summary>
		/// A supplied view takes the designer tree's layout properties and AfterSelect handler and
		/// replaces it in Controls; null is logged and the designer tree is kept.
		/// </summary>
		public TreeDisplayForm(TreeObjectTreeView treeView) : base()
		{
			InitializeComponent();

			Logs.Dbg.Log(treeView, this, "Constructor", "No tree view provided");
			if (treeView != null)
			{
				treeView.Anchor			= this.treTree.Anchor;
				treeView.ImageIndex		= this.treTree.ImageIndex;
				treeView.Location		= this.treTree.Location;
				treeView.Name			= this.treTree.Name;
				treeView.SelectedImageIndex	= this.treTree.SelectedImageIndex;
				treeView.Size			= this.treTree.Size;
				treeView.TabIndex		= this.treTree.TabIndex;

				treeView.AfterSelect	+= new TreeViewEventHandler(treTree_AfterSelect);

				this.Controls.Remove(this.treTree);
				this.Controls.Add(treeView);
				this.treTree			= treeView;
			}

			this.Text	= ApplicationHelper.ProductName();

			UpdateAlwaysOnTop();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAlwaysOnTop = new System.Windows.Forms.Button();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblValueValue = new System.Windows.Forms.Label();
			this.treTree = new CommonWin.Controls.TreeObjectTreeView();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblCaption.Location = new System.Drawing.Point(10, 18);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(672, 19);
			this.lblCaption.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.Location = new System.Drawing.Point(357, 570);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(183, 27);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAlwaysOnTop
			// 
			this.btnAlwaysOnTop.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnAlwaysOnTop.Location = new System.Drawing.Point(156, 570);
			this.btnAlwaysOnTop.Name = "btnAlwaysOnTop";
			this.btnAlwaysOnTop.Size = new System.Drawing.Size(182, 27);
			this.btnAlwaysOnTop.TabIndex = 4;
			this.btnAlwaysOnTop.Text = "&Not Always On Top";
			this.btnAlwaysOnTop.Click += new System.EventHandler(this.btnAlwaysOnTop_Click);
			// 
			// lblValue
			// 
			this.lblValue.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lblValue.Location = new System.Drawing.Point(10, 495);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(48, 19);
			this.lblValue.TabIndex = 2;
			this.lblValue.Text = "Value:";
			this.lblValue.Visible = false;
			// 
			// lblValueValue
			// 
			this.lblValueValue.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblValueValue.Location = new System.Drawing.Point(67, 490);
			this.lblValueValue.Name = "lblValueValue";
			this.lblValueValue.Size = new System.Drawing.Size(615, 60);
			this.lblValueValue.TabIndex = 3;
			this.lblValueValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblValueValue.Visible = false;
			// 
			// treTree
			// 
			this.treTree.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.treTree.Location = new System.Drawing.Point(10, 46);
			this.treTree.Name = "treTree";
			this.treTree.OpenAllNodes = true;
			this.treTree.Size = new System.Drawing.Size(672, 426);
			this.treTree.TabIndex = 1;
			this.treTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treTree_AfterSelect);
			// 
			// TreeDisplayForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(696, 613);
			this.Controls.Add(this.lblValueValue);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.btnAlwaysOnTop);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.treTree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TreeDisplayForm";
			this.ResumeLayout(false);

		}
		#endregion

		public bool AllowedToClose
		{
			get
			{
				return m_allowedToClose;
			}

			set
			{
				m_allowedToClose = value;
			}
		}

		public bool AlwaysOnTop
		{
			get {return m_alwaysOnTop;}

			set
			{
				m_alwaysOnTop = value;
				UpdateAlwaysOnTop();
			}
		}

		/// <summary>
		/// Keeps TopMost and the button text in step; the button names the state a click switches
		/// to.
		/// </summary>
		protected void UpdateAlwaysOnTop()
		{
			if (AlwaysOnTop)
			{
				TopMost			= true;
				
				this.btnAlwaysOnTop.Text	= "&Not Always on Top";
			}
			else
			{
				TopMost			= false;

				this.btnAlwaysOnTop.Text	= "&Always on Top";
			}
		}

		#region Event Handlers

		#region Event Handler Wiring and Overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			RepositionControls();
		}

		/// <summary>
		/// Cancelling and hiding keeps the form instance alive so it can be shown again;
		/// base.OnClosing still runs and sees Cancel set.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (!this.AllowedToClose)
			{
				e.Cancel		= true;

				this.Visible	= false;
			}

			base.OnClosing (e);
		}

		#endregion

		#region Misc Event Handlers

		private void btnClose_Click(object sender, EventArgs e)
		{
			if (this.AllowedToClose)
			{
				Close();
			}
			else
			{
				this.Visible	= false;
			}
		}

		#endregion

		#region Size/Position Event Handlers

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (this.btnClose == null) return; // FormBase sizes the form before this one's controls exist

			RepositionControls();
		}

		#endregion

		#region Tree Event Handlers

		public virtual void GetTree(ref Tree theTree)
		{
			// theTree is passed by ref, so the tree view may replace the caller's reference.
			this.treTree.GetTree(ref theTree);
		}

		#endregion

		#endregion

		#region Size Position Controls

		protected void RepositionControls()
		{
			int					curTop, newWidth;

			int					buttonsWidth, buttonsLeft;

			int					valueValueWidth, valueValueLeft;

			int					treeHeight;
			int					valueHeight;

			//
			// Figure out the tree height
			curTop		= TOP_GAP;

			// For a Height of 650 with caption 19, close button 27 and value label 19 high:
			// 650-65=585, minus 20 and 40 gives 525, minus 40 more gives 485.
			treeHeight	= this.Height - this.lblCaption.Height - this.btnClose.Height
				- this.lblValue.Height;

			treeHeight	= treeHeight - TOP_GAP - (BOTTOM_GAP + VERT_CONTROL_GAP);
			treeHeight	= treeHeight - (VERT_CONTROL_GAP + VERT_CONTROL_GAP);

			// Keeps the tree at least 40 pixels high on a small form.
			if (treeHeight < VERT_CONTROL_GAP + VERT_CONTROL_GAP)
			{
				treeHeight	= VERT_CONTROL_GAP + VERT_CONTROL_GAP;
			}

			// Move Caption
			newWidth	= this.Width - LEFT_GAP - RIGHT_GAP;

			this.lblCaption.Top		= curTop;
			this.lblCaption.Left	= LEFT_GAP;
			this.lblCaption.Width	= newWidth;

			curTop					+= this.lblCaption.Height;
			
			// Move Tree
			this.treTree.Top		= curTop;
			this.treTree.Left		= LEFT_GAP;
			this.treTree.Width		= newWidth;
			this.treTree.Height		= treeHeight;

			curTop					+= treeHeight;

			curTop					+= VERT_CONTROL_GAP;

			// Move Value control
			valueValueWidth			= this.lblValueValue.Left - this.lblValue.Left;
			valueHeight				= VERT_CONTROL_GAP;

			// The label gap was read before lblValue moves, so lblValueValue keeps its offset;
			// with the designer positions 10 and 67 that is 57.
			this.lblValue.Top		= curTop;
			this.lblValue.Left		= LEFT_GAP;
			this.lblValue.Height	= valueHeight;

			this.lblValueValue.Top	= curTop;
			this.lblValueValue.Left	= this.lblValue.Left + valueValueWidth;
			
			curTop					+= valueHeight;


			// Move Buttons
			buttonsWidth			= this.Width - (this.btnClose.Right - this.btnAlwaysOnTop.Left);
			buttonsLeft				= this.btnClose.Left - this.btnAlwaysOnTop.Left;

			this.btnAlwaysOnTop.Top		= curTop;
			// Half of the form width less the span of both buttons centers the pair; a span of
			// 540-156=384 on a Width of 712 puts this button at 164.
			this.btnAlwaysOnTop.Left	= buttonsWidth / 2;

			this.btnClose.Top			= curTop;
			this.btnClose.Left			= this.btnAlwaysOnTop.Left + buttonsLeft;
		}

		#endregion

		#region Tree Event Handlers

		private void treTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			object					objectTag;
			string					valueToDisplay;

			// e.Node may be null, which takes the else branch and hides the value labels.
			objectTag			= e.Node;

			if (objectTag is TreeNode)
			{
				TreeNode			tn;

				tn					= (TreeNode)objectTag;

				objectTag			= tn.Tag;

				valueToDisplay		= null;

				if (objectTag != null)
				{
					valueToDisplay	= objectTag.ToString();
				}

				if (valueToDisplay != null)
				{
					EnableValueControls(true, valueToDisplay);
				}
				else
				{
					EnableValueControls(false, "");
				}
			}
			else
			{
				EnableValueControls(false, "");
			}

			// Runs on every selection, after the value labels have been updated.
			OnTreeViewSelectionChanged();
		}

		#endregion

		#region Tree Event Handlers - for derived classes
		protected virtual void OnTreeViewSelectionChanged()
		{

		}
		#endregion

		#region Enable/Disable controls

		private void btnAlwaysOnTop_Click(object sender, EventArgs e)
		{
			this.AlwaysOnTop	= !this.AlwaysOnTop;
		}

		protected void EnableValueControls(bool enableThem, string valueToDisplay)
		{
			this.lblValue.Visible	= enableThem;
			// The text is set even when hiding, so the empty string clears the old value.
			this.lblValueValue.Text	= valueToDisplay;
			this.lblValueValue.Visible	= enableThem;
		}

		#endregion

		#region Accessors
		/// <summary>
		/// Returns the current tree, which is the caller's view if one was supplied to the
		/// constructor.
		/// </summary>
		protected TreeObjectTreeView GetTreeViewControl()
		{
			return this.treTree;
		}
		#endregion
	}
}

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using Common.Util;
using Common.Logging;
using CommonWin.Controls;
using CommonWin.Forms.MultiPaneForms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	/// <summary>
	/// Winforms control with ToolStripButtonList to handle various selections and navigation.
	/// </summary>
	public class VerticalToolStripButtonListNavigationPaneBase : VerticalToolStripButtonListChildMultiPaneFormBase
	{
		#region Form methods, fields and Designer controls need to be pasted to Form class manually.

		#region Vestigial Winforms support code. Do not modify contents but feel free to move code.

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ToolStripButtonListNavigationPaneBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 260);
            this.Name = "ToolStripButtonListNavigationPaneBase";
            this.Text = "ToolStripButtonListNavigationPaneBase";
            this.ResumeLayout(false);

		}
		#endregion
		#region Constructors

		public VerticalToolStripButtonListNavigationPaneBase()
		{
			InitializeComponent();
		}

		public VerticalToolStripButtonListNavigationPaneBase(NavigationPaneAutoLoadType autoLoadType)
		{
			InitializeComponent();
			this.AutoLoadType = autoLoadType;
		}

		#endregion

		#region Selection contol manipulation methods -- support for NavigationStrip class.

		/// <summary>
		/// Overrides method to add a button for the navigated item to the
		/// dominant ToolStripButtonList.
		/// </summary>
		protected override void InsertSelectionControlAt(object node, 
			int index, IMultiPaneEntity navigatedItem)
		{
			// Adds one button per navigated item. A null item or a missing dominant list adds
			// nothing. This method has no try/catch, so exceptions reach the caller.
			Logs.Dbg.Log( navigatedItem, this, "AddSelectionControlFrom", "No navigated item provided");

			if (navigatedItem != null)
			{
				VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

				Logs.Dbg.Log( vtbl, this, "AddSelectionControlFrom", "No ToolStripButtonList found");

				if (vtbl != null)
				{
					VerticalToolStripButtonDescription des = new VerticalToolStripButtonDescription(this, 
						navigatedItem.GetTitle(), navigatedItem.GetImageKey(), navigatedItem);
					// A negative index appends the button at the end. Any other value inserts it
					// at that position.
					if (index < 0)
					{
						vtbl.Add(des);
					}
					else
					{
						vtbl.Insert( des, index);
					}
				}
			}
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.Logging;
using Common.Util;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Forms.MultiPaneForms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// Child multipane form base that implements IToolstrip where the dominant
	/// ButtonList is a VerticalToolStripButtonList on the form and methods can
	/// maipulate the button list directly while some methods (in the non-implemented state)
	/// only suggest what should be done.
	/// </summary>
	public class VerticalToolStripButtonListChildMultiPaneFormBase : NavigationPaneBase, IToolStripButtonList
	{
		#region Event handling

		/// <summary>
		/// Occurs after a button is checked or unchecked.
		/// </summary>
		public event EventHandler ButtonCheckChanged;

		#endregion
		#region Required for Winform Designer support
		/// <summary>
		/// Every member works through GetDominantToolStripButtonList. They all do nothing or return
		/// null until a subclass overrides it.
		/// </summary>
		public VerticalToolStripButtonListChildMultiPaneFormBase()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns null when there is no dominant list. A value set with no list is dropped.
		/// </summary>
		public ImageList Images
		{
			get
			{
				ImageList images = null;
				VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

				Logs.Dbg.Log( vtbl, this, "Images", "No button list found");
				if (vtbl != null)
				{
					return vtbl.Images;
				}

				return images;
			}
			set
			{
				VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

				Logs.Dbg.Log( vtbl, this, "Images", "No button list found");
				if (vtbl != null)
				{
					vtbl.Images = value;
				}
			}
		}

		/// <summary>
		/// Clears the current selections.
		/// </summary>
		public override void ClearSelections()
		{
			VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "ClearSelections", "No ToolStripButtonList found");
			if (vtbl != null)
			{
				// Setting Buttons to null removes all buttons, not only the checked state.
				vtbl.Buttons = null;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the VerticalToolStripButtonList that is currently dominant in the
		/// PaneSet.
		/// </summary>
		protected virtual VerticalToolStripButtonList GetDominantToolStripButtonList()
		{
			Logs.Dbg.LogNotImplemented( this, "GetDominantToolStripButtonList");
			// Null is the signal that there is no list. All callers in this class check for it.
			return null;
		}

		/// <summary>
		/// Makes all buttons not checked.
		/// </summary>
		public virtual void UnCheckAllButtons()
		{
			VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "UnCheckAllButtons", "No button list found");

			if (vtbl != null)
			{
				vtbl.UnCheckAllButtons();
			}
		}

		#endregion

		/// <summary>
		/// Hooks up the resize, visibility and check change events of the dominant ToolStripButtonList.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// The list is fetched once, here. Only that instance's resize, visibility and check
			// events are hooked, so a list returned later is not tracked.
			base.OnLoad (e);
			VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();

			if (vtbl != null)
			{
				vtbl.Resize += new EventHandler( OnButtonListResized);
				vtbl.VisibleChanged += new EventHandler( OnButtonListVisibilityChanged);
				vtbl.ButtonCheckChanged += new EventHandler( OnButtonCheckChanged);
			}
		}

		/// <summary>
		/// Sets the visibility of this pane to the same as the button list control
		/// (which may be not visible even when the pane is).
		/// </summary>
		protected virtual void OnButtonListVisibilityChanged(object sender, EventArgs e)
		{
			VerticalToolStripButtonList vtbl = (VerticalToolStripButtonList)sender;
			// The pane follows the list's visibility both ways, so hiding the list hides the whole
			// pane.
			this.Visible = vtbl.Visible;
		}

		/// <summary>
		/// Resize this pane to match the height of the ToolStripButtonList, since the ToolStripButtonList, being a splitter on the Panel,
		/// cannot be docked or anchored on a panel, and the panel cannot shrink wrap like a ToolStrip, since it is not a control derived
		/// from that Control base class.
		/// </summary>
		protected virtual void OnButtonListResized(object sender, EventArgs e)
		{
			VerticalToolStripButtonList vtbl = (VerticalToolStripButtonList)sender;
			int buttonListHeight = vtbl.Height;
			// Compares against the client height so that borders keep their size. For example, a
			// list 200 high in a client area 180 high grows the pane by 20. A shorter list gives a
			// negative amount and shrinks it.
			int resizeAmount = buttonListHeight - this.ClientRectangle.Height;
			this.Height += resizeAmount;
		}

		#region IToolStripButtonList Members

		/// <summary>
		/// Set the dominant button to be the one described by the given tag value.
		/// </summary>
		public override void SetSelectionByTagValue(object tagValue)
		{
            VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();
            if (vtbl != null)
			{
                vtbl.SetSelectionByTagValue(tagValue);
			}
		}

		public virtual void ResizeButtonListToFitButtons()
		{
            VerticalToolStripButtonList vtbl = GetDominantToolStripButtonList();
            if (vtbl != null)
			{
				// When the list's size changes, the Resize handler hooked in OnLoad then resizes
				// this pane to match.
				vtbl.ResizeButtonListToFitButtons();
			}
		}

		#endregion

		#region IToolStrip Members

		public void Remove(ImageClickToolStripButton btn)
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "Remove", "No button list found");

			if (vtbl != null)
			{
				vtbl.Remove( btn);
			}
		}

		public ToolStripButtonDescriptionBase[] GetButtonDescriptors()
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "GetButtonDescriptors", "No button list found");

			if (vtbl != null)
			{
				// Returns null, not an empty array, when there is no button list.
				return vtbl.GetButtonDescriptors();
			}
			return null;
		}

		public void SetButtonDescriptors(ToolStripButtonDescriptionBase[] descriptors)
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "SetButtonDescriptors", "No button list found");

			if (vtbl != null)
			{
				vtbl.SetButtonDescriptors( descriptors);
			}
		}

		/// <summary>
		/// Returns null both when no button is checked in the list and when there is no list.
		/// </summary>
		public ToolStripButtonDescriptionBase GetCheckedDescriptor()
		{
			ToolStripButtonDescriptionBase descriptor = null;
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "GetButtonDescriptors", "No button list found");

			if (vtbl != null)
			{
				descriptor = vtbl.GetCheckedDescriptor();
			}
			return descriptor;
		}

		public ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType(Type typeToLookFor)
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "GetDescriptorsWithTagsOfType", "No button list found");

			if (vtbl != null)
			{
				return vtbl.GetDescriptorsWithTagsOfType( typeToLookFor);
			}
			return null;
		}

		public object[] GetTagValuesOfType(Type typeToLookFor)
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();

			Logs.Dbg.Log( vtbl, this, "GetTagValuesOfType", "No button list found");

			if (vtbl != null)
			{
				return vtbl.GetTagValuesOfType( typeToLookFor);
			}
			return null;
		}

		public void GenerateButtonCheckChangedEvent()
		{
			IToolStripButtonList vtbl = GetDominantToolStripButtonList();
			
			Logs.Dbg.Log( vtbl, this, "GenerateButtonCheckChangedEvent", "No button list found");


			if (vtbl != null)
			{
				vtbl.GenerateButtonCheckChangedEvent();
			}
		}

		#endregion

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

		private void OnButtonCheckChanged(object sender, EventArgs e)
		{
			if (ButtonCheckChanged != null)
			{
				// Raised again with this pane as sender, so subscribers do not see the inner list.
				ButtonCheckChanged( this, e);
			}
		}

		#region Vestigial Winforms support code. Do not modify contents but feel free to move code.
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "VerticalToolStripButtonListChildMultiPaneFormBase";

		}
		#endregion
	}
}

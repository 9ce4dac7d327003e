/*
 * Navigation pane that forwards every IToolStripButtonList call to the button list returned by
 * GetDominantToolStripButtonList. Subclasses override that method. The base version logs and
 * returns null, so every forwarded call does nothing or returns null. When the form loads, the
 * pane subscribes to that list's resize, visibility and check events. It then matches its own
 * height and visibility to the list and re-raises check changes with itself as the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Factories;

using CommonWin.Util;


namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	public class HorizontalToolStripButtonListChildMultiPaneFormBase : CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes.NavigationPaneBase, CommonWin.Controls.IToolStripButtonList
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raised with this pane as the sender each time the dominant list reports a check change,
		/// once OnLoad has wired the handler.
		/// </summary>
		public event EventHandler ButtonCheckChanged;


		/////////////////////////
		#region Constructors
		//
		public HorizontalToolStripButtonListChildMultiPaneFormBase() : base()
		{
			InitializeComponent();
		}
		//

		#endregion
		/////////////////////////
		#region Methods (Non-Interface)
		//
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// Events are wired only here, once per load, so the dominant list must exist by then.
			// A list returned later is never subscribed.
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.HorizontalToolStripButtonList;
			if ( buttonList != null )
			{
				buttonList.Resize				+= new EventHandler( this.OnButtonListResized );
				buttonList.VisibleChanged		+= new EventHandler( this.OnButtonListVisibilityChanged );
				buttonList.ButtonCheckChanged	+= new EventHandler( this.OnButtonCheckChanged );
			}
		}


		protected virtual void OnButtonListVisibilityChanged( object sender, System.EventArgs e )
		{
			// The sender is cast directly, so this handler must only be attached to a
			// HorizontalToolStripButtonList.
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = (CommonWin.Controls.HorizontalToolStripButtonList)sender;
			this.Visible = buttonList.Visible;
		}


		protected virtual void OnButtonListResized( object sender, System.EventArgs e )
		{
			// The cast fails for any other sender type, which the wiring in OnLoad avoids.
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = (CommonWin.Controls.HorizontalToolStripButtonList)sender;
			int buttonListHeight = buttonList.Height;
			// The comparison is with the client height, not Height, so borders stay outside the
			// match. Example: list height 40, client height 30, so diff is 10 and Height grows by
			// 10, making the client area 40 high.
			int diff = buttonListHeight - this.ClientRectangle.Height;
			this.Height += diff;
		}

		#endregion
		/////////////////////////
		#region Methods (Implementation of Interfaces)
		//

		public override void ClearSelections()
		{
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.HorizontalToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "ClearSelections", "No ToolStripButtonList found" );

			if ( buttonList != null )
			{
				// Clearing is done through the list's Buttons setter by assigning null.
				buttonList.Buttons = null;
			}
		}


		/// <summary>
		/// Base version: logs that it is not implemented and returns null. Each forwarding method
		/// in this class checks for null before using the result.
		/// </summary>
		protected virtual CommonWin.Controls.HorizontalToolStripButtonList GetDominantToolStripButtonList()
		{
			Common.Logging.Logs.Dbg.LogNotImplemented( this, "GetDominantToolStripButtonList" );
			return null;
		}


		public override void SetSelectionByTagValue( object tagValue )
		{
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.HorizontalToolStripButtonList;
			if ( buttonList != null )
			{
				buttonList.SetSelectionByTagValue( tagValue );
			}
		}


		public virtual void ResizeButtonListToFitButtons()
		{
			CommonWin.Controls.HorizontalToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.HorizontalToolStripButtonList;
			if ( buttonList != null )
			{
				buttonList.ResizeButtonListToFitButtons();
			}
		}

		#endregion
		/////////////////////////
		#region CommonWin.Controls.IToolStripButtonList Members
		//

		public void Remove( CommonWin.Controls.Standard.ImageClickToolStripButton btn )
		{
			// The result is cast to the interface, so a subclass may return any list that
			// implements IToolStripButtonList.
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "Remove", "No button list found" );
			if ( buttonList != null )
			{
				buttonList.Remove( btn );
			}
		}


		public CommonWin.Controls.ToolStripButtonDescriptionBase[] GetButtonDescriptors()
		{
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "GetButtonDescriptors", "No button list found" );
			if ( buttonList != null )
			{
				return buttonList.GetButtonDescriptors();
			}

			// With no button list, callers get null rather than an empty array.
			return null;
		}


		public void SetButtonDescriptors( CommonWin.Controls.ToolStripButtonDescriptionBase[] descriptors )
		{
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "SetButtonDescriptors", "No button list found" );
			if ( buttonList != null )
			{
				buttonList.SetButtonDescriptors( descriptors );
			}
		}


		public CommonWin.Controls.ToolStripButtonDescriptionBase GetCheckedDescriptor()
		{
			// Starts as null so that the same value is returned when no list is found.
			CommonWin.Controls.ToolStripButtonDescriptionBase descriptor = null;
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "GetButtonDescriptors", "No button list found" );
			if ( buttonList != null )
			{
				descriptor = buttonList.GetCheckedDescriptor();
			}

			return descriptor;
		}


		public CommonWin.Controls.ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType( Type typeToLookFor )
		{
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "GetDescriptorsWithTagsOfType", "No button list found" );
			if ( buttonList != null )
			{
				return buttonList.GetDescriptorsWithTagsOfType( typeToLookFor );
			}

			return null;
		}


		/// <summary>
		/// Returns null when no button list exists, otherwise whatever the list returns.
		/// </summary>
		public object[] GetTagValuesOfType( Type typeToLookFor )
		{
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "GetTagValuesOfType", "No button list found" );
			if ( buttonList != null )
			{
				return buttonList.GetTagValuesOfType( typeToLookFor );
			}

			return null;
		}


		/// <summary>
		/// Lets callers raise the list's check-changed event on demand. Through the OnLoad wiring,
		/// it comes back out as this pane's ButtonCheckChanged.
		/// </summary>
		public void GenerateButtonCheckChangedEvent()
		{
			CommonWin.Controls.IToolStripButtonList buttonList = this.GetDominantToolStripButtonList() as CommonWin.Controls.IToolStripButtonList;
			Common.Logging.Logs.Dbg.Log( buttonList, this, "GenerateButtonCheckChangedEvent", "No button list found" );
			if ( buttonList != null )
			{
				buttonList.GenerateButtonCheckChangedEvent();
			}
		}

		#endregion
		/////////////////////////
		#region Event Handlers
		//

		private void OnButtonCheckChanged( object sender, EventArgs e )
		{
			// The event is raised only when it has at least one subscriber.
			if ( this.ButtonCheckChanged != null )
			{
				this.ButtonCheckChanged( this, e );
			}
		}

		#endregion
	
		/////////////////////////
		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "HorizontalToolStripButtonListChildMultiPaneFormBase";
		}
		#endregion
		#endregion
	}
}

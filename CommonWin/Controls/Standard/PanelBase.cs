using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CommonWin.ColorSets;
using CommonWin.Util;
using CommonWin.Forms;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// This is a standard base for PanelBase objects. This is intended for true top-level panel objects
	/// </summary>
	public class PanelBase : UserControlBase
	{
		public PanelBase()
		{
			InitializeComponent();
			// This handler is subscribed in the constructor, so it runs before any outside
			// subscriber on each tick. It routes every tick into the virtual OnPeriodicRefresh.
			PeriodicRefresh += new System.EventHandler (OnPeriodicRefresh);
		}
				#region Periodic Refresh

		/// <summary>
		/// Handles the periodic refresh event
		/// </summary>
		public event System.EventHandler PeriodicRefresh;

		/// <summary>
		/// Whether or not to periodically refresh this panel
		/// </summary>
		private bool	m_enablePeriodicRefresh	= false;
		/// <summary>
		/// The number of seconds between refreshes
		/// </summary>
		private uint	m_periodicRefreshPeriod	= 5;
		/// <summary>
		/// Actual refresh timer object
		/// </summary>
		private Timer	m_periodicRefreshTimer	= null;
		/// <summary>
		/// Whether or not this panel resizes itself to fill its parent
		/// </summary>
		private bool	m_fillParent			= false;
		/// <summary>
		/// The parent whose resize event this panel is currently listening to
		/// </summary>
		private Control	m_resizeParent			= null;
		

		/// <summary>
		/// Gets/sets whether or not to periodically refresh this panel
		/// </summary>
		public bool EnablePeriodicRefresh
		{
			get
			{
				return m_enablePeriodicRefresh;
			}
			set
			{
				m_enablePeriodicRefresh = value;
				// Setting true always throws away any existing timer and builds a new one, so
				// setting it true again restarts the interval from zero.
				if (m_enablePeriodicRefresh)
				{
					// Start the refresher
					StartPeriodicRefresh();
				}
				else
				{
					// Stop the refresher
					StopPeriodicRefresh();
				}
			}
		}

		/// <summary>
		/// Gets/sets how often this panel is refreshed, if it is, in seconds
		/// </summary>
		public uint PeriodicRefreshPeriod
		{
			get
			{
				return m_periodicRefreshPeriod;
			}
			set
			{
				// Only StartPeriodicRefresh reads this value. A running timer keeps its old
				// interval until EnablePeriodicRefresh is set true again.
				m_periodicRefreshPeriod = value;
			}
		}

		#endregion		
		/// <summary>
		/// Gets/sets whether or not this panel resizes itself to fill its parent
		/// </summary>
		public bool FillParent
		{
			get
			{
				return m_fillParent;
			}
			set
			{
				// Nothing is resized when this is set. It takes effect on the next parent change
				// or parent resize.
				m_fillParent = value;
			}
		}
		/// <summary>
		/// Called when the control is created
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

		}
		#region Component Designer generated code
		/// <summary>
		/// Required field for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Disposing the timer here stops ticks from reaching the panel after it has been
				// disposed.
				StopPeriodicRefresh();
			}
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PanelBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "PanelBase";
			this.Size = new System.Drawing.Size(392, 120);
			// we never know when this notification will come
			this.ParentChanged += new EventHandler(OnParentChanged);
			this.ResumeLayout(false);

		}
		#endregion
		#region Pane Events

		/// <summary>
		/// Called when a pane's menu item is 'clicked'
		/// </summary>
		/// <param name="sender">
		/// The <see cref="CommonWin.Forms.MultiPaneForms.IMultiPaneForm">
		/// form panel sending this event</see>
		/// </param>
		/// <param name="e">
		/// The <see cref="CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs">PaneEventArgs</see>
		/// for this event
		/// </param>
		public virtual void OnPaneMenuItemClicked(CommonWin.Forms.MultiPaneForms.IMultiPaneForm sender, CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs e)
		{
		}
		/// <summary>
		/// Called when a pane's button is 'clicked'
		/// </summary>
		/// <param name="sender">
		/// The <see cref="CommonWin.Forms.MultiPaneForms.IMultiPaneForm">
		/// form panel sending this event</see>
		/// </param>
		/// <param name="e">
		/// The <see cref="CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs">PaneEventArgs</see>
		/// for this event
		/// </param>
		public virtual void OnPaneButtonClicked(CommonWin.Forms.MultiPaneForms.IMultiPaneForm sender, CommonWin.Forms.MultiPaneForms.ChildForms.PaneEventArgs e)
		{
		}		
		/// <summary>
		/// Called when the parent form should update the dominant menus
		/// </summary>
		/// <param name="isDominant">
		/// <c>true</c> if this panel is the one that's in the main window
		/// </param>
		public virtual void OnUpdateParentFormMenus(bool isDominant)
		{
		}
		/// <summary>
		/// Called when the parent form should update the dominant toolbars
		/// </summary>
		/// <param name="isDominant">
		/// <c>true</c> if this panel is the one that's in the main window
		/// </param>
		public virtual void OnUpdateParentFormToolbars(bool isDominant)
		{
		}

		/// <summary>
		/// Gets the toolbar menu item with the given name on the parent form, if any.
		/// </summary>
		/// <param name="name">
		/// The <c>string</c> name desired.
		/// </param>
		/// <returns>
		/// The <see cref="System.Windows.Forms.ToolStripMenuItem">menu item</see>,
		/// else <c>null</c> if not found.
		/// </returns>
		public virtual System.Windows.Forms.ToolStripMenuItem GetParentFormMenuItemNamed(string name)
		{
			// Returns null rather than throwing when the name is empty or no FormBase parent is
			// found, so callers must check the result.
			ToolStripMenuItem item = null;

			Logs.Dbg.Log(EmptyObject(name), this, "GetParentFormMenuItemNamed", "No name provided");
			if (!EmptyObject(name))
			{
				FormBase parent = FormHelper.GetParentFormBase( this );
				Logs.Dbg.Log(parent, this, "GetParentFormMenuItemNamed", "No parent FormBase found");
				if (parent != null)
				{
                    // find the toolbar item
                    item = parent.GetMenuItemNamed(name);
				}
			}

			return item;
		}

		/// <summary>
		/// Gets the toolstrip control with the given name on the parent form, if any.
		/// </summary>
		/// <param name="name">
		/// The <c>string</c> name desired.
		/// </param>
		/// <returns>
		/// The <see cref="System.Windows.Forms.ToolStrip">toolstrip</see>,
		/// else <c>null</c> if not found.
		/// </returns>
		public virtual System.Windows.Forms.ToolStrip GetParentFormToolStripNamed(string name)
		{
			ToolStrip strip = null;

			Logs.Dbg.Log(EmptyObject(name), this, "GetParentFormToolStripNamed", "No name provided");
			if (!EmptyObject(name))
			{
				FormBase parent = FormHelper.GetParentFormBase( this );
				Logs.Dbg.Log(parent, this, "GetParentFormToolStripNamed", "No parent FormBase found");
				if (parent != null)
				{
					// find the toolstrip
					strip = parent.GetToolStripNamed(name);
				}
			}

			return strip;
		}
		/// <summary>
		/// Gets the toolstrip button with the given name on the parent form, if any.
		/// </summary>
		/// <param name="name">
		/// The <c>string</c> name desired.
		/// </param>
		/// <returns>
		/// The <see cref="System.Windows.Forms.ToolStripButton">toolstrip button</see>,
		/// else <c>null</c> if not found.
		/// </returns>
		public virtual System.Windows.Forms.ToolStripButton GetParentFormToolStripButtonNamed(string name)
		{
			ToolStripButton button = null;

			Logs.Dbg.Log(EmptyObject(name), this, "GetParentFormToolStripButtonNamed", "No name provided");
			if (!EmptyObject(name))
			{
				FormBase parent = FormHelper.GetParentFormBase( this );
				Logs.Dbg.Log(parent, this, "GetParentFormToolStripButtonNamed", "No parent FormBase found");
				if (parent != null)
				{
					// find the toolbar item
                    button = parent.GetToolStripButtonNamed(name);
				}
			}

			return button;
		}

		#endregion
		#region Periodic Refresh

		/// <summary>
		/// Handles the periodic refresh event
		/// </summary>
		/// <param name="sender">The <c>Timer</c> control which sent this event</param>
		/// <param name="e">The <c>EventArgs</c> of this event</param>
		private void OnPeriodicRefresh(object sender, EventArgs e)
		{
			try
			{
				// Exceptions from an override are logged here and not let out of the tick handler,
				// so later ticks still arrive.
				OnPeriodicRefresh();
			}
			catch(Exception ex)
			{
                Logs.Dbg.LogExceptionError(this, "OnPeriodicRefresh", ex);
			}
		}
        /// <summary>
		/// Handles the periodic refresh event
		/// </summary>
		/// <remarks>
		/// This version is located in the instance
		/// </remarks>
		protected virtual void OnPeriodicRefresh()
		{
		}
				/// <summary>
		/// Handles a call to start the periodic refresh of the panel data
		/// </summary>
		protected void StartPeriodicRefresh()
		{
			// Dispose of any current timer
			if (m_periodicRefreshTimer != null)
			{
				// Any earlier timer is stopped and disposed first, so repeated starts never leave
				// two timers ticking.
				m_periodicRefreshTimer.Stop();
				m_periodicRefreshTimer.Dispose();
				m_periodicRefreshTimer = null;
			}

			try
			{
				// Set up a periodic timer call
				m_periodicRefreshTimer = new Timer();
				// The period is in seconds and Interval is in milliseconds; the default of 5 gives
				// 5000. A period of 0 gives an interval of 0, which the Timer rejects. That
				// exception is logged below, and no ticks occur.
				m_periodicRefreshTimer.Interval = ((int)m_periodicRefreshPeriod) * 1000;
				// Ticks go through the PeriodicRefresh event, not straight to OnPeriodicRefresh,
				// so outside subscribers see every tick too.
				m_periodicRefreshTimer.Tick += new System.EventHandler(this.OnTimerClick);
				m_periodicRefreshTimer.Enabled = true;
				m_periodicRefreshTimer.Start();
			}
			catch(Exception e)
			{
                Logs.Dbg.LogExceptionError(this, "StartPeriodicRefresh", e);
			}
		}
		
		/// <summary>
		/// Handles the event triggered by the periodic update timer firing
		/// </summary>
		/// <param name="sender">The <c>Timer</c> control which triggered this event</param>
		/// <param name="e">The <c>EventArgs</c> of this event</param>
		private void OnTimerClick(object sender, EventArgs e)
		{
            // Notify the listeners to update
            if (PeriodicRefresh != null)
            {
                // This is a Windows Forms timer, so ticks arrive on the UI thread and handlers may
                // touch controls directly.
                PeriodicRefresh(this, new EventArgs());
            }
		}

		/// <summary>
		/// Handles a call to stop the periodic refresh of the panel data
		/// </summary>
		protected void StopPeriodicRefresh()
		{
			// Dispose of any current timer
			if (m_periodicRefreshTimer != null)
			{
				// Calling this with no timer running does nothing.
				m_periodicRefreshTimer.Dispose();
				m_periodicRefreshTimer = null;
			}
		}

		#endregion
		#region Methods - SetParentFormButtonState, SetParentFormMenuItemState
		/// <summary>
		/// Sets the state of the given named button on the parent form
		/// </summary>
		/// <param name="buttonName">
		/// The <c>string</c> name of the button to set.
		/// </param>
		/// <param name="enabled">
		/// <c>true</c> to mark the button enabled
		/// </param>
		/// <param name="visible">
		/// <c>true</c> to mark the button visible
		/// </param>
		public void SetParentFormToolStripButtonState(string buttonName, bool enabled, bool visible)
		{
			Logs.Dbg.Log(EmptyObject(buttonName), this, "SetParentFormToolStripButtonState", "No button name provided");
			if (!EmptyObject(buttonName))
			{
				Logs.Dbg.Log(this.ParentForm, this, "SetParentFormToolStripButtonState", "No parent form found");
				if (this.ParentForm != null)
				{
					// These setters look only at ParentForm and require it to be a FormBase
					// itself, whereas the getters above go through FormHelper.GetParentFormBase. A
					// parent form of any other type is logged, and nothing changes.
					if (this.ParentForm is FormBase)
					{
						ToolStripButton button = ((FormBase)this.ParentForm).GetToolStripButtonNamed(buttonName);

						Logs.Dbg.Log(button, this, "SetParentFormToolStripButtonState", buttonName + " toolstrip button not found");
						if (button != null)
						{
							// Enabled and Visible are always set together, so callers must pass
							// the current value of whichever one they do not mean to change.
							button.Enabled = enabled;
							button.Visible = visible;
						}
					}
					else
					{
						Logs.Dbg.Log(this, "SetParentFormToolStripButtonState", "The parent form isn't a FormBase, it's a(n) " +
							HelperClassBase.ShortClassName(this.ParentForm) + " instead");
					}
				}
			}
		}
		/// <summary>
		/// Sets the state of the given named menu item on the parent form
		/// </summary>
		/// <param name="menuItemName">
		/// The <c>string</c> name of the menu item to set.
		/// </param>
		/// <param name="enabled">
		/// <c>true</c> to mark the item enabled
		/// </param>
		/// <param name="visible">
		/// <c>true</c> to mark the item visible
		/// </param>
		public void SetParentFormMenuItemState(string menuItemName, bool enabled, bool visible)
		{
			Logs.Dbg.Log(EmptyObject(menuItemName), this, "SetParentFormMenuItemState", "No menu item name provided");
			if (!EmptyObject(menuItemName))
			{
				Logs.Dbg.Log(this.ParentForm, this, "SetParentFormMenuItemState", "No parent form found");
				if (this.ParentForm != null)
				{
					if (this.ParentForm is FormBase)
					{
						ToolStripMenuItem item = ((FormBase)this.ParentForm).GetMenuItemNamed(menuItemName);

						Logs.Dbg.Log(item, this, "SetParentFormMenuItemState", menuItemName + " menu item not found");
						if (item != null)
						{
							// Enabled and Visible are always set together, so callers must pass
							// the current value of whichever one they do not mean to change.
							item.Enabled = enabled;
							item.Visible = visible;
						}
					}
					else
					{
						Logs.Dbg.Log(this, "SetParentFormMenuItemState", "The parent form isn't a FormBase, it's a(n) " +
							HelperClassBase.ShortClassName(this.ParentForm) + " instead");
					}
				}
			}
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Called when the parent of this control changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentChanged(object sender, EventArgs e)
		{
			// Unhook from the previous parent first, so a moved panel holds only one Resize
			// subscription and the old parent no longer resizes it.
			if (m_resizeParent != null)
			{
				m_resizeParent.Resize -= new EventHandler(OnParentResize);
				m_resizeParent = null;
			}
			// Parent is null when the panel is removed; nothing is subscribed then.
			if (this.Parent != null)
			{
				this.Parent.Resize += new EventHandler(OnParentResize);
				m_resizeParent = this.Parent;

				// Fill at once on attach, because the new parent may not resize again for a long
				// time.
				if (m_fillParent)
				{
					ResizeToFillParent();
				}
			}
		}

		/// <summary>
		/// Called when the parent of this control resizes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParentResize(object sender, EventArgs e)
		{
			if (m_fillParent)
			{
				ResizeToFillParent();
			}
		}

		/// <summary>
		/// Resizes this control to fill the space of its parent.
		/// </summary>
		protected void ResizeToFillParent()
		{
			// Fill the parent's client region
			this.Top = 0;
			this.Left = 0;
			// The caller must ensure Parent is not null. The panel takes the parent's client area
			// from (0,0); a parent client area of 400x300 gives a panel at (0,0) sized 400x300.
			this.Width = this.Parent.ClientRectangle.Width;
			this.Height = this.Parent.ClientRectangle.Height;
		}
		#endregion
	}
}

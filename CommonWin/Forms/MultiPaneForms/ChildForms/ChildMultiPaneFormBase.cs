/*
 * Base class for a borderless pane form that sits in a multi-pane set inside a parent frame form.
 * Each lifecycle step it goes through (handle creation, load, closing, closed) is forwarded to the
 * containing pane set as a pre and a post hook around the base behaviour. Resizes and selection
 * changes are broadcast through the parent form, and incoming pane events are sent to overridable
 * handlers or to the PanelBase children. Gaining dominance demotes the previously dominant pane
 * set or pane and registers this pane with its set. A context menu separates the pane from the
 * frame behind a placeholder and merges it back; closing a separated pane merges it instead of
 * closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.Util;
using Common.Logging;

using CommonWin.Controls.Standard;
using CommonWin.Util;
using CommonWin.Definitions;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	public class ChildMultiPaneFormBase : FormBase, IMultiPaneForm, IMultiPaneEntity
	{

        /// <summary>
        /// Labels for the single context menu item; which one shows follows
        /// m_currentlySeparatedFromFrame.
        /// </summary>
        private const string SEPARATE_FORM_TEXT = "Separate from Frame";
        private const string MOVE_BACK_INTO_FRAME_TEXT = "Move Back into Frame";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read by IsDominant and written only at the end of SetMultiPaneDominance, after the
        /// switch was attempted.
        /// </summary>
        private bool m_dominant = false;

        /// <summary>
        /// Set through SetParentPaneSet; every lifecycle forward and pane-set lookup below is
        /// skipped while this is null.
        /// </summary>
        private MultiPaneSetBase m_parentPaneSet = null;
        /// <summary>
        /// Parent frame form; SendPaneEvent and the menu and button state setters go through it.
        /// </summary>
        private ParentMultiPaneFormBase m_parentOfPaneSet = null;

        private bool m_dontShowInNavigationControls = false;
        
        /// <summary>
        /// Gates both the context menu item's visibility and the click handler that toggles
        /// separation.
        /// </summary>
        private bool m_canSeparateFromFrame = false;
        private ContextMenu m_rightClickMenu = null;
        private MenuItem m_separateFormMenuItem = null;
        /// <summary>
        /// True while the pane is separated; OnClosing uses it to turn a close into a merge back.
        /// </summary>
        private bool m_currentlySeparatedFromFrame = false;
        /// <summary>
        /// Placeholder created by SeparateFromFrame; MergeBackIntoFrame calls its MergePanes and
        /// then clears it.
        /// </summary>
        private SeparatedChildPanePlaceHolderPane m_standInForm = null;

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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ChildMultiPaneFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 260);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChildMultiPaneFormBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ChildMultiPaneFormBase";
            this.Resize += new System.EventHandler(this.OnResize);
            this.Move += new System.EventHandler(this.OnMove);
            this.ResumeLayout(false);

		}
		#endregion

		public ChildMultiPaneFormBase()
		{
			//
			// Required for Designer support
			//
			InitializeComponent();
            // Must precede GetRightClickMenuInstance, which returns no menu while separation is
            // disallowed. At this point the menu item does not exist yet, so the setter's
            // UpdateRightClickMenu does nothing and the menu call below builds it.
            CanSeparateFromFrame = true; 
            this.ContextMenu = GetRightClickMenuInstance();

            Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_CONSTRUCTION, this, "Constructor", HelperClassBase.ShortClassName(this)
				+ " constructed");
		}

        public bool DontShowInNavigationControls
        {
            get { return m_dontShowInNavigationControls; }
            set { m_dontShowInNavigationControls = value; }
        }

        /// <summary>
        /// The setter only re-evaluates the existing menu item's text and visibility. It neither
        /// builds nor removes the ContextMenu, so setting false later hides the item but leaves the
        /// menu assigned.
        /// </summary>
        public bool CanSeparateFromFrame
        {
            get { return m_canSeparateFromFrame; }
            set 
            { 
                m_canSeparateFromFrame = value; 
                UpdateRightClickMenu();
            }
        }

        public bool IsSeparatedFromFrame
        {
            get { return m_currentlySeparatedFromFrame; }
        }

	    /// <summary>
	    /// Wraps handle creation so the pane set sees the pane just before and just after the base
	    /// creates the control.
	    /// </summary>
	    protected override void OnCreateControl()
	    {
	        OnPreOnCreateControl();
	        base.OnCreateControl();
	        OnPostOnCreateControl();
	    }

        #region event handling

        /// <summary>
        /// Events with a null sender, or sent by this pane itself, are ignored, so a pane does not
        /// react to its own broadcasts. Event types not listed in the switch are dropped.
        /// </summary>
        public virtual void OnPaneEvent(IMultiPaneForm sender, PaneEventArgs e)
        {
			Logs.Dbg.Log(sender, this, "OnPaneEvent", "No sender provided");

            if (sender != null && sender != this)
            {
				Logs.Dbg.Log(e, this, "OnPaneEvent", "No event arguments provided");

                if (e != null)
                {
                    Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_FORMS_EVENTS, this, "OnPaneEvent", "Received " + e.EventType.ToString() + " event");

                    switch (e.EventType)
                    {
                        case PaneEventType.Selection_Changed:
                            {
                                OnSelectionChangedIn(sender, e.AssociatedControl);
                                break;
                            }
                        case PaneEventType.Resized:
                            {
                                // Passes the pane recorded in the event arguments, not the
                                // forwarding sender.
                                OnResizedChild( e.Sender ) ;

                                break;
                            }
                        case PaneEventType.Navigation_Changed:
                            {
								// A navigation change is handled only when it comes from a
								// NavigationPaneBase; any other sender is logged and ignored.
								if (sender is NavigationPaneBase)
								{
									NavigationPaneBase navigator = (NavigationPaneBase)sender;
									OnNavigationChangedIn(navigator);
								}
								else
								{
									Logs.Dbg.Log(this, "OnPaneEvent", "The sender isn't an NavigationPaneBase, it's a(n) " + HelperClassBase.ShortClassName(sender) + " instead");
								}
                                break;
                            }
						case PaneEventType.Button_Clicked:
							{
								OnPaneButtonClicked(sender, e);
								break;
							}

						case PaneEventType.MenuItem_Clicked:
							{
								OnPaneMenuItemClicked(sender, e);
								break;
							}
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Hook for derived panes; does nothing here.
        /// </summary>
        protected virtual void OnNavigationChangedIn(NavigationPaneBase navigator)
        {
        }

        #endregion event handling		

        #region IMultiPaneForm specifics

        public virtual MultiPaneSetBase GetParentPaneSet()
        {
            return m_parentPaneSet;
        }

        public virtual void SetParentPaneSet(MultiPaneSetBase parent)
        {
			Logs.Dbg.Log(parent, this, "SetParentPaneSet", "No parent pane set provided");

            m_parentPaneSet = parent;

            Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_PARENT_PANE_SET_SETS,
                this, "SetParentPaneSet", "Parent pane set was set to: " + HelperClassBase.ShortClassName(parent));
        }

        public virtual void SetParentOfPaneSet(ParentMultiPaneFormBase parent)
        {
			Logs.Dbg.Log(parent, this, "SetParentOfPaneSet", "No parent of pane set provided");

            m_parentOfPaneSet = parent;
        }

        public virtual ParentMultiPaneFormBase GetParentForm()
        {
            return m_parentOfPaneSet;
        }

        /// <summary>
        /// Assigning Bounds raises Move and/or Resize when location or size change, which in turn
        /// notifies the pane set via OnMove and broadcasts a Resized event via OnResize.
        /// </summary>
        public virtual void MovePaneToFitWithin(Rectangle area)
        {
			Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_RESIZING, this, "MovePaneToFitWithin", HelperClassBase.ShortClassName( this ) + " resized")	;

			Bounds = area;
        }

        public virtual bool IsDominant()
        {
            return m_dominant;
        }

        public virtual string GetTitle()
        {
            return Text;
        }
        #endregion IMultiPaneForm event handling

        #region multi pane form events

        /// <summary>
        /// Events travel through the parent frame form rather than the pane set; with no parent
        /// form recorded the event is silently dropped.
        /// </summary>
        protected virtual void SendPaneEvent(PaneEventArgs e)
        {
            ParentMultiPaneFormBase parent = GetParentForm();

            if (parent != null)
            {
                parent.SendPaneEvent( e );
            }
        }

        /// <summary>
        /// Notifies other panes that the selection has changed.
        /// </summary>
        protected virtual void SendSelectionChangedPaneEvent(Control controlHoldingSelection)
        {
            PaneEventArgs e = new PaneEventArgs(this, PaneEventType.Selection_Changed);
            // Lets receivers' OnSelectionChangedIn learn which control now holds the selection.
            e.AssociatedControl = controlHoldingSelection;

            SendPaneEvent(e);
        }

        /// <summary>
        /// Notifies other panes that this pane has resized.
        /// </summary>
        protected virtual void SendResizedPaneEvent()
        {
            PaneEventArgs e = new PaneEventArgs(this, PaneEventType.Resized);

            SendPaneEvent(e);
        }

        /// <summary>
        /// React to a sub-form being resized.
        /// </summary>
        protected virtual void OnResizedChild(IMultiPaneForm child)
        {
        }

        #endregion multi pane form event 

        protected virtual void OnSelectionChangedIn(IMultiPaneForm sender, Control ctl)
        {
        }

        /// <summary>
        /// Wired in InitializeComponent, so every Resize of this form broadcasts a Resized event;
        /// other panes receive it in OnResizedChild.
        /// </summary>
        protected virtual void OnResize(object sender, EventArgs e)
        {
           SendResizedPaneEvent();
       }

        /// <summary>
        /// Return either the prefered height of the interior, or -1.
        /// </summary>
        public virtual int PreferredHeight()
        {
            return -1;
        }

        /// <summary>
        /// Return either the prefered width of the interior, or -1.
        /// </summary>
        public virtual int PreferredWidth()
        {
            return -1;
        }

        /// <summary>
        /// No image by default; derived panes return a key.
        /// </summary>
        public virtual string GetImageKey()
        {
            return null;
        }

        /// <summary>
        /// This and the following pre/post hooks each forward to the pane set when one is set and
        /// do nothing otherwise.
        /// </summary>
        protected virtual void OnPreOnCreateControl()
        {
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPreOnCreateControl(this);
            }
        }

        protected virtual void OnPostOnCreateControl()
        {
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPostOnCreateControl(this);
            }
        }

        protected virtual void OnPreOnLoad()
        {
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPreOnLoad(this);
            }
        }

        protected virtual void OnPostOnLoad()
        {
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPostOnLoad(this);
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the pane has no pane set.
        /// </summary>
        protected virtual ChildMultiPaneFormBase[] GetNavigatedPanes()
        {
            ChildMultiPaneFormBase[] ret = null;
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                ret = parent.GetNavigatedPanes();
            }

            return ret;
        }

        /// <summary>
        /// Reports false when there is no pane set to ask.
        /// </summary>
        protected bool ParentPaneSetIsResizing()
        {
            bool ret = false;
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                ret = parent.InResizing();
            }

            return ret;
        }

        /// <summary>
        /// Show runs in both cases; the flag only decides whether the pane is also raised to the
        /// front. Any exception is logged and swallowed.
        /// </summary>
        public virtual void MakeVisible(bool visible)
        {
			try
			{
				Show();

				if ( visible )
				{
	                BringToFront();
				}
			}
			catch ( Exception excp )
			{
				Logs.Dbg.LogExceptionError(this, "MakeVisible", excp );
			}
        }


        protected virtual void NavigateToTagItem(object tagItem)
        {
            MultiPaneFormsHelper.NavigateToTagItem(tagItem);
        }

        /// <summary>
        /// Returns null when the name is empty, no parent form is recorded, or the parent form is
        /// not a FormBase; otherwise the parent's lookup result is returned.
        /// </summary>
        public virtual ToolStripMenuItem GetParentFormMenuItemNamed( string name )
        {
            ToolStripMenuItem ret = null;

			Logs.Dbg.Log(EmptyObject( name ), this, "GetParentFormMenuItemNamed", "No name provided");

            if ( !(EmptyObject(name)) )
            {
                ParentMultiPaneFormBase parent = GetParentForm();

				Logs.Dbg.Log(parent, this, "GetParentFormMenuItemNamed", "No parent form found");

                if (parent != null)
                {
					if (parent is FormBase)
					{
						FormBase formBase = (FormBase)parent;
						ret = formBase.GetMenuItemNamed(name);
					}
					else
					{
						Logs.Dbg.Log(this, "GetParentFormMenuItemNamed", "The parent form isn't a FormBase, it's a(n) " + HelperClassBase.ShortClassName(parent) + " instead");
					}
                }
            }

            return ret;
        }

        /// <summary>
        /// Same guards as GetParentFormMenuItemNamed, looking up a tool strip instead.
        /// </summary>
        public virtual ToolStrip GetParentFormToolStripNamed( string name )
        {
            ToolStrip ret = null;

			Logs.Dbg.Log(EmptyObject( name ), this, "GetParentFormToolStripNamed", "No name provided");

			if ( !(EmptyObject(name)) )
			{
				ParentMultiPaneFormBase parent = GetParentForm();

				Logs.Dbg.Log(parent, this, "GetParentFormToolStripNamed", "No parent form found");

				if (parent != null)
				{
					if (parent is FormBase)
					{
						FormBase formBase = (FormBase)parent;
						ret = formBase.GetToolStripNamed(name);
					}
					else
					{
						Logs.Dbg.Log(this, "GetParentFormToolStripNamed", "The parent form isn't a FormBase, it's a(n) " + HelperClassBase.ShortClassName(parent) + " instead");
					}
				}
			}

            return ret;
		}

        /// <summary>
        /// Same guards as GetParentFormMenuItemNamed, looking up a tool strip button instead.
        /// </summary>
        public virtual ToolStripButton GetParentFormToolStripButtonNamed( string name )
        {
            ToolStripButton ret = null;

			Logs.Dbg.Log(EmptyObject( name ), this, "GetParentFormToolStripButtonNamed", "No name provided");

            if ( !(EmptyObject(name)) )
            {			
				ParentMultiPaneFormBase parent = GetParentForm();

				Logs.Dbg.Log(parent, this, "GetParentFormToolStripButtonNamed", "No parent form found");

                if (parent != null)
                {
					if (parent is FormBase)
					{
						FormBase formBase = (FormBase)parent;
						ret = formBase.GetToolStripButtonNamed(name);
					}
					else
					{
						Logs.Dbg.Log(this, "GetParentFormToolStripButtonNamed", "The parent form isn't a FormBase, it's a(n) " + HelperClassBase.ShortClassName(parent) + " instead");
					}
                }
            }

            return ret;
		}

        /// <summary>
        /// Keeps the pane set informed of every move; the attribute stops the debugger stepping
        /// into this frequent handler.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()] 
        private void OnMove(object sender, EventArgs e)
        {
            MultiPaneSetBase containingPaneSet = GetParentPaneSet();
			if ( containingPaneSet != null ) {
	            containingPaneSet.OnChildMoved(this);
			}
		}

        #region Focus event handling

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_FOCUS_CHANGES,
                this, "OnGotFocus", Name + " got focus");
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Logs.Trc.Log(WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_FOCUS_CHANGES,
                this, "OnLostFocus", Name + " lost focus");
        }
        #endregion Focus event handling

        #region Dominance handling

        /// <summary>
        /// Does nothing when the requested state equals the current one. When gaining dominance,
        /// the parent form's dominant pane set is demoted if it is a different set; otherwise the
        /// currently dominant pane of this pane's own set is demoted if it is another pane. Then
        /// this pane's set is made dominant and records this pane, and the pane is shown, raised
        /// and focused. In both directions the child panels then update the parent form's menus and
        /// toolbars.
        /// </summary>
        public virtual void SetMultiPaneDominance(bool isDominant)
        {
            if (IsDominant() != isDominant)
            {
                try
                {
                    if (isDominant)
                    {
                        ParentMultiPaneFormBase parentForm = (ParentMultiPaneFormBase) ParentForm;

                        if (ParentForm != null)
                        {
                            MultiPaneSetBase parentPaneSet = GetParentPaneSet();

                            if (parentPaneSet != null)
                            {
                                MultiPaneSetBase parentFormDominantPaneSet = parentForm.GetDominantPaneSet();

                                // Only one of the two demotions happens: a foreign dominant set is
                                // demoted, or a sibling pane within the same set.
                                if (parentFormDominantPaneSet != null && parentFormDominantPaneSet != parentPaneSet)
                                {
                                    parentFormDominantPaneSet.SetMultiPaneDominance(false);
                                }
                                else
                                {
                                    ChildMultiPaneFormBase currentDominantChildPane = parentPaneSet.DominantPane();

                                    if (currentDominantChildPane != null && currentDominantChildPane != this)
                                    {
                                        currentDominantChildPane.SetMultiPaneDominance(false);
                                    }
                                }
                            }
                        }
                        // Runs even when ParentForm is null, so the pane set still records this
                        // pane as dominant.
                        MultiPaneSetBase parent = GetParentPaneSet();

                        if (parent != null)
                        {
                            parent.SetMultiPaneDominance(true, false);
                            parent.SetDominantPane(this);
                        }

                        MakeVisible(true);
                        BringToFront();
                        Focus();
                    }
                    // Reached for losing dominance too; that path does nothing except refresh
                    // menus and toolbars.
                    OnUpdateParentFormMenus(isDominant);
                    OnUpdateParentFormToolbars(isDominant);
                }
				catch ( Exception excp )
				{
					Logs.Dbg.LogExceptionError(this, "SetMultiPaneDominance", excp);
				}
				
				// Recorded outside the try, so the flag reflects the request even if a step above
				// threw and was logged.
				m_dominant = isDominant;
                // The first argument combines the direction with the trace switch, so only the
                // matching gained or lost message is written.
                Logs.Trc.Log(isDominant && WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_DOMINANCE_CHANGES,
                    this, "SetMultiPaneDominance", HelperClassBase.ShortClassName(this) + " got dominance");
                Logs.Trc.Log(!isDominant && WinTrcDefinitions.TRC_MULTI_PANE_CHILD_FORMS_DOMINANCE_CHANGES,
                    this, "SetMultiPaneDominance", HelperClassBase.ShortClassName(this) + " lost dominance");
            }
        }

        /// <summary>
        /// Yields an empty rectangle at the origin when the pane is not yet inside a containing
        /// form.
        /// </summary>
        protected virtual Rectangle GetParentRealClientArea()
        {
            Rectangle realClientArea = new Rectangle(0, 0, 0, 0);
            Form original = ParentForm;

            if (original != null)
            {
                realClientArea = FormHelper.GetRealClientArea(original);
            }
            return realClientArea;
        }
        #endregion Dominance handling

        #region Show/Hide Child Panes

        /// <summary>
        /// Hooks called around insertion into a pane set; empty here so derived panes can prepare
        /// or react.
        /// </summary>
        public virtual void OnAddingToParentPaneSet(MultiPaneSetBase parent)
		{
		}

        public virtual void OnHasBeenAddedToParentPaneSet(MultiPaneSetBase parent)
		{
		}

		/// <summary>
		/// Same pre/post pattern as OnCreateControl, around the Load event.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			OnPreOnLoad();
			base.OnLoad(e);
			OnPostOnLoad();
		
		}

		/// <summary>
		/// Closing a separated pane cancels the close and merges the pane back into the frame. The
		/// base still runs afterwards, so Closing handlers see Cancel already set, and the post
		/// hook runs in either case.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			OnPreOnClosing();

			if ( m_currentlySeparatedFromFrame )
			{
				e.Cancel = true;
				MergeBackIntoFrame();
			}

			base.OnClosing(e);
			OnPostOnClosing();
		}

		/// <summary>
		/// Pre/post hooks around the Closed event, forwarded to the pane set.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			OnPreOnClosed();
			base.OnClosed(e);
			OnPostOnClosed();
		}

		protected virtual void OnPreOnClosing()
		{
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPreOnClosing(this);
            }
		}

        protected virtual void OnPostOnClosing()
        {
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPostOnClosing(this);
            }
        }

		protected virtual void OnPreOnClosed()
		{
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPreOnClosed(this);
            }
        }

		protected virtual void OnPostOnClosed()
		{
            MultiPaneSetBase parent = GetParentPaneSet();

            if (parent != null)
            {
                parent.OnPostOnClosed(this);
            }
		}

		#endregion Show/Hide Child Panes

		/// <summary>
		/// Iterates over a copied snapshot of Controls, so controls added or removed by a panel's
		/// handler do not change which panels are visited. Only direct children that are PanelBase
		/// are notified; nested panels are not reached.
		/// </summary>
		protected virtual void OnPaneMenuItemClicked(IMultiPaneForm sender, PaneEventArgs e)
		{
			if ( Controls != null )
			{
				int controlCount = Controls.Count;
				Control[] controlsToTraverse = new Control[controlCount];
				Controls.CopyTo(controlsToTraverse, 0);

				for ( int i = 0; i < controlCount; ++i )
				{
					Control currentControl = controlsToTraverse[i];

					Logs.Dbg.Log(currentControl, this, "OnPaneMenuItemClicked", "No control at " + i );

					if ( ( currentControl != null )
						    && ( currentControl is PanelBase ) )
					{
						Logs.Trc.Log( WinTrcDefinitions.TRC_MULTI_PANE_FORMS_EVENTS, this, "OnPaneMenuItemClicked", "Sending " + e.EventType + " event to " + HelperClassBase.ShortClassName( currentControl ) ); 
						PanelBase currentControlPanel = (PanelBase) currentControl;
						currentControlPanel.OnPaneMenuItemClicked(sender, e);
					}
				}
			}
		}
	
		/// <summary>
		/// Notifies only the direct PanelBase children, iterating the live Controls collection.
		/// </summary>
		protected virtual void OnUpdateParentFormMenus(bool isDominant)
		{
			if ( Controls != null )
			{

				foreach (Control currentControl in Controls)
				{
					if ( currentControl is PanelBase )
					{
						PanelBase currentControlPanel = (PanelBase) currentControl;
						currentControlPanel.OnUpdateParentFormMenus(isDominant);
					}
				}
			}
		}

		/// <summary>
		/// Same traversal as OnUpdateParentFormMenus, for toolbars.
		/// </summary>
		protected virtual void OnUpdateParentFormToolbars(bool isDominant)
		{
			if ( Controls != null )
			{
				foreach (Control currentControl in Controls)
				{
					if ( currentControl is PanelBase )
					{
						PanelBase currentControlPanel = (PanelBase) currentControl;
						currentControlPanel.OnUpdateParentFormToolbars(isDominant);
					}
				}
			}
		}

		/// <summary>
		/// Same traversal as OnUpdateParentFormMenus, forwarding the button click unchanged.
		/// </summary>
		protected virtual void OnPaneButtonClicked(IMultiPaneForm sender, PaneEventArgs e)
		{
			if ( Controls != null )
			{

				foreach (Control currentControl in Controls)
				{
					if ( currentControl is PanelBase )
					{
						PanelBase currentControlPanel = (PanelBase) currentControl;
						currentControlPanel.OnPaneButtonClicked(sender, e);
					}
				}
			}
		}

		/// <summary>
		/// Inverse of DontShowInNavigationControls.
		/// </summary>
		public bool ShowInNavigationControls()
		{
			return (m_dontShowInNavigationControls == false);
		}

		/// <summary>
		/// Reads m_parentOfPaneSet directly rather than through the virtual GetParentForm, so
		/// overriding GetParentForm does not change which form is affected. Does nothing for an
		/// empty name, a missing parent or an unknown button.
		/// </summary>
		public void SetParentFormToolStripButtonState( string buttonName, bool enabled, bool visible )
		{
			Logs.Dbg.Log(EmptyObject(buttonName), this, "SetParentFormToolStripButtonState", "No button name provided");

			if ( !(EmptyObject(buttonName)) )
			{
				Logs.Dbg.Log( m_parentOfPaneSet, this, "SetParentFormToolStripButtonState", "No parent form found");

				if ( m_parentOfPaneSet != null )
				{
					ToolStripButton button = m_parentOfPaneSet.GetToolStripButtonNamed(buttonName);

					Logs.Dbg.Log(button, this, "SetParentFormToolStripButtonState", buttonName + " toolstrip button not found");

					if ( button != null )
					{
						button.Enabled = enabled;
						button.Visible = visible;
					}
				}
			}
		}

		/// <summary>
		/// Menu counterpart of SetParentFormToolStripButtonState, with the same guards and direct
		/// field access.
		/// </summary>
		public void SetParentFormMenuItemState( string menuItemName, bool enabled, bool visible )
		{
			Logs.Dbg.Log(EmptyObject(menuItemName), this, "SetParentFormMenuItemState", "No menu item name provided");

			if ( !(EmptyObject(menuItemName)) )
			{
				Logs.Dbg.Log(m_parentOfPaneSet, this, "SetParentFormMenuItemState", "No parent form found");

				if ( m_parentOfPaneSet != null )
				{
					ToolStripMenuItem menuItem = m_parentOfPaneSet.GetMenuItemNamed(menuItemName);

					Logs.Dbg.Log(menuItem, this, "SetParentFormMenuItemState", menuItemName + " menu item not found");

					if ( menuItem != null ) 
					{
						menuItem.Enabled = enabled;
						menuItem.Visible = visible;
					}
				}
			}
		}

        /// <summary>
        /// Raises the pane set first and then the pane. The pane's own SetMultiPaneDominance also
        /// makes its set dominant again and records this pane as the set's dominant pane.
        /// </summary>
        public override void NavigateTo()
        {
            MultiPaneSetBase parentPaneSet = GetParentPaneSet();

            if (parentPaneSet != null)
            {
                parentPaneSet.SetMultiPaneDominance(true);
            }
            SetMultiPaneDominance(true);
       }
        
        /// <summary>
        /// Uses the title, which is the form Text unless GetTitle is overridden.
        /// </summary>
        public override string ToString()
        {
            return GetTitle();
        }

        /// <summary>
        /// Does nothing until the menu item exists. While separation is allowed, the item is shown
        /// with the label matching the current state; otherwise it is hidden.
        /// </summary>
        protected virtual void UpdateRightClickMenu()
        {
            if (m_separateFormMenuItem != null)
            {
                if (m_canSeparateFromFrame)
                {
                    if (m_currentlySeparatedFromFrame)
                    {
                        m_separateFormMenuItem.Text = MOVE_BACK_INTO_FRAME_TEXT;
                    }
                    else
                    {
                        m_separateFormMenuItem.Text = SEPARATE_FORM_TEXT;
                    }
                    m_separateFormMenuItem.Visible = true;
                }
                else
                {
                    m_separateFormMenuItem.Visible = false;
                }
             }
        }

        /// <summary>
        /// Builds the menu once and reuses it on later calls; the item is kept even if the menu
        /// field is cleared. When separation is disallowed, the field is cleared and null is
        /// returned. From the constructor: the flag is true and both fields are null, so a one-item
        /// menu labelled SEPARATE_FORM_TEXT is created and returned.
        /// </summary>
        protected virtual ContextMenu GetRightClickMenuInstance()
        {
            if (m_canSeparateFromFrame)
            {
                if (m_rightClickMenu == null)
                {
                    if (m_separateFormMenuItem == null)
                    {
                        m_separateFormMenuItem = new MenuItem(SEPARATE_FORM_TEXT, 
                            new EventHandler(separateFormMenuItem_Click));
                    }
                    m_rightClickMenu = new ContextMenu(
                        new MenuItem[] { m_separateFormMenuItem });
                }
            }
            else
            {
                m_rightClickMenu = null;
            }
            UpdateRightClickMenu();
            return m_rightClickMenu;
        }

        /// <summary>
        /// Ignored while separation is disallowed. The flag is flipped first, and the chosen method
        /// then sets it again to the same value.
        /// </summary>
        private void separateFormMenuItem_Click(object sender, EventArgs e)
        {
            if (m_canSeparateFromFrame)
            {
                m_currentlySeparatedFromFrame = !m_currentlySeparatedFromFrame;
            
                if (m_currentlySeparatedFromFrame)
                {
                    SeparateFromFrame();
                }            
                else
                {
                    MergeBackIntoFrame();
                }
            }
        }
                      
        /// <summary>
        /// The placeholder is constructed around this pane. Label and flag are set directly here
        /// instead of through UpdateRightClickMenu.
        /// </summary>
        protected virtual void SeparateFromFrame()
        {
            
            // create a place holder
            m_standInForm = new SeparatedChildPanePlaceHolderPane(this);
            m_separateFormMenuItem.Text = MOVE_BACK_INTO_FRAME_TEXT;
            m_currentlySeparatedFromFrame = true;
            
        }

        /// <summary>
        /// Expects m_standInForm to have been created by SeparateFromFrame; the placeholder's
        /// MergePanes runs before the reference is dropped and the state is reset.
        /// </summary>
        protected virtual void MergeBackIntoFrame()
        {
            // destroy the place holder
            m_standInForm.MergePanes();
            m_standInForm = null;
            m_separateFormMenuItem.Text = SEPARATE_FORM_TEXT;
            m_currentlySeparatedFromFrame = false;
        }

        /// <summary>
        /// Public entry to the same merge that the context menu and OnClosing use.
        /// </summary>
        public virtual void OnRemergePaneToFrame()
        {
            MergeBackIntoFrame();
        }

        /// <summary>
        /// This pane is its own real pane; overrides may return a different one.
        /// </summary>
        public virtual ChildMultiPaneFormBase GetTheRealPane()
        {
            return this;
        }

        /// <summary>
        /// Delegates to the pane set; null when the title is empty or there is no pane set.
        /// </summary>
        public virtual ChildMultiPaneFormBase[] GetAllPanesTitled(string title)
        {
		    ChildMultiPaneFormBase[] ret = null;
		    Logs.Dbg.Log( EmptyObject(title), this, "GetAllPanesTitled", "No title provided");
		    if (!EmptyObject(title))
            {
                MultiPaneSetBase parent = GetParentPaneSet();
		        Logs.Dbg.Log( parent, this, "GetAllPanesTitled", "No parent pane set found");
                if (parent != null)
                {
                    ret = parent.GetAllPanesTitled(title);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same guards as GetAllPanesTitled, returning matching pane sets instead of panes.
        /// </summary>
        public virtual MultiPaneSetBase[] GetAllPaneSetsTitled(string title)
        {
		    MultiPaneSetBase[] ret = null;
		    Logs.Dbg.Log( EmptyObject(title), this, "GetAllPaneSetsTitled", "No title provided");
		    if (!EmptyObject(title))
            {
                MultiPaneSetBase parent = GetParentPaneSet();
		        Logs.Dbg.Log( parent, this, "GetAllPaneSetsTitled", "No parent pane set found");
                if (parent != null)
                {
                    ret = parent.GetAllPaneSetsTitled(title);
                }
            }
            return ret;
        }
	}
}

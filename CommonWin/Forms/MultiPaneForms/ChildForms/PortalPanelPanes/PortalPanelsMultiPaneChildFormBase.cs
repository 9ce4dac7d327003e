/*
 * Hosts a set of portal panels on a child pane form and keeps a private array of them in step with
 * the form's Controls collection. Add wires each panel's close, full-display, drag and resize
 * events back to this form, adds the panel to Controls on top of the others, and appends it to the
 * array; Remove takes it out of both. Load, form resize, panel resize, panel close, a panel's
 * full-display change and the ShowTitleBars setter all end in the virtual PositionPanels. That
 * method does nothing here, so subclasses supply the actual arrangement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;
using CommonWin.Forms.MultiPaneForms;
using CommonWin.Controls.PortalPanels;
using Common;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanelPanes
{
	/// <summary>
	/// Summary description for PortalPanelsMultiPaneChildFormBase.
	/// </summary>
	public class PortalPanelsMultiPaneChildFormBase : ChildMultiPaneFormBase
	{
		private const string PLUS_SIGN = "+";
		private const string MINUS_SIGN = "-";

		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
                if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows Form designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PortalPanelsMultiPaneChildFormBase
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(292, 260);
            this.Name = "PortalPanelsMultiPaneChildFormBase";
            this.Text = "PortalPanelsMultiPaneChildFormBase";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised by the FullDisplay setter after every held panel has been updated. It is separate
		/// from each panel's own FullDisplayChanged, which OnFullDisplayChanged handles.
		/// </summary>
		public event System.EventHandler FullDisplayChanged;

        /// <summary>
        /// Null until the first Add. On each add or remove it is reassigned from ArrayHelper's
        /// return value.
        /// </summary>
        private PortalPanelBase[] m_panels = null;
        private int m_defaultHeight = -1;

		public PortalPanelsMultiPaneChildFormBase()
		{
			InitializeComponent();

            m_defaultHeight = this.Height;
        }

		#region Properties

		/// <summary>
		/// Write-only. It pushes the value to every held panel and then raises FullDisplayChanged,
		/// even when there are no panels or the value is unchanged.
		/// </summary>
		public bool FullDisplay
		{
            set
            {
                if(null != this.m_panels)
                {
                    foreach(PortalPanelBase panel in this.m_panels)
                    {
                        panel.FullDisplay = value;
                    }
                }

                if(this.FullDisplayChanged != null)
                    FullDisplayChanged(this, new EventArgs());
            }
		}

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

        /// <summary>
        /// Gives subclasses the raw array. The setter swaps the array without touching Controls or
        /// any event wiring done by Add.
        /// </summary>
        protected PortalPanelBase[] AllPortalPanels
        {
            get { return m_panels; }
            set { m_panels = value; }
        }

        /// <summary>
        /// Write-only. It applies the flag to every held panel, then asks for a relayout even when
        /// there are no panels.
        /// </summary>
        public bool ShowTitleBars
        {
            set
            {
                if(this.m_panels != null)
                {
	                foreach(PortalPanelBase panel in this.m_panels)
	                {
                        panel.ShowTitleBar = value;
	                }
                }
                this.PositionPanels();
            }
        }

        #endregion

        /// <summary>
        /// Layout hook that every layout-affecting event calls. It is empty here, so panels stay
        /// wherever they were placed until a subclass overrides it.
        /// </summary>
        public virtual void PositionPanels() 
        {
        }

        #region Overrides

        /// <summary>
		/// Safe for inheritors to override to take action during overriden OnCreateControl()
		/// </summary>
		protected override void OnCreateControl()
		{
            base.OnCreateControl ();
		}

        /// <summary>
        /// Tells us when we're done with ourselves, so we can position our panels
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // Runs after base OnLoad, so panels added before the form loaded are positioned once
            // it is ready.
            this.PositionPanels();
        }

        #endregion

        /// <summary>
        /// A null array is ignored. Each element goes through the single-panel Add, so an override
        /// of that overload also applies here.
        /// </summary>
        protected virtual void Add(params PortalPanelBase[] panels)
        {
            Logs.Dbg.Log(panels, this, "Add", "No panels provided");
            if(null != panels)
            {
                 foreach(PortalPanelBase panel in panels)
                 {
                     Add(panel);
                 }
            }
            return;
        }

        /// <summary>
        /// Wires the panel's events, adds it to Controls, raises it in z-order and appends it to
        /// the array, in that order; a null panel is ignored.
        /// </summary>
        protected virtual void Add(PortalPanelBase panel)
        {
            Logs.Dbg.Log(panel, this, "Add", "No panel provided");
            if(null != panel)
            {
                panel.Close  += new EventHandler(this.OnPanelClosed);
                panel.FullDisplayChanged += new EventHandler(this.OnFullDisplayChanged);
                panel.DragDrop += new DragEventHandler(this.OnDragDrop);
                panel.DragEnter += new DragEventHandler(this.OnDragEnter);
                panel.Resize += new EventHandler(this.OnPanelResize);

                this.Controls.Add(panel);
                // Puts the newest panel above earlier ones wherever they overlap.
                panel.BringToFront();

                this.m_panels = (PortalPanelBase[])ArrayHelper.Append(this.m_panels, panel, typeof(PortalPanelBase));
            }
            return;
        }

        /// <summary>
        /// Called when a panel wants to tell us that it has been closed.  We remove it.
        /// </summary>
        /// <param name="sender">The portal panel</param>
        /// <param name="e">The event arguments</param>
        protected virtual void OnPanelClosed(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if anything other than a PortalPanelBase raises
            // Close into this handler.
            PortalPanelBase panel = (PortalPanelBase)sender;
            this.Remove(panel);
            this.PositionPanels();
        }

        /// <summary>
        /// Called when the full display size of a panel has changed.  Generally should reposition panels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnFullDisplayChanged(object sender, EventArgs e)
        {
            this.PositionPanels();
        }

        /// <summary>
        /// Removes each given panel from both Controls and the array; a null array does nothing.
        /// </summary>
        public virtual void Remove(params PortalPanelBase[] panels)
        {
            Logs.Dbg.Log(panels, this, "Remove", "No panel(s) provided");
            if(null != panels)
            {
                foreach(PortalPanelBase panel in panels)
                {
                    this.Controls.Remove(panel);

                    this.m_panels = (PortalPanelBase[])ArrayHelper.RemoveElement(m_panels, panel, typeof(PortalPanelBase));
                }
            }
        }

        protected override void OnResize(object sender, EventArgs e)
        {
            base.OnResize (sender, e);
            this.PositionPanels();
        }

        #region Drag and Drop Events

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Only a drag carrying a PortalPanelBase is shown as a Move; anything else gets None.
            // Both the form and every added panel route DragEnter here.
            if(true == e.Data.GetDataPresent(typeof(PortalPanelBase)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Called when we are closing, so that we can divorce panels correctly from their parents
        /// </summary>
        protected virtual void RemoveAllPortalPanels()
        {
            // Passes the current array; if no panel was ever added it is null and Remove does
            // nothing.
            this.Remove(this.m_panels);
        }

        /// <summary>
        /// Returns the first held panel whose Title equals the given string under ordinal
        /// comparison. It returns null when EmptyObject reports the title empty, when there are no
        /// panels, or when nothing matches.
        /// </summary>
        public PortalPanelBase GetPanelByTitle(string title)
        {
            PortalPanelBase retVal = null;

            Logs.Dbg.Log(EmptyObject(title), this, "GetPanelByTitle", "No title provided");
            if(!EmptyObject(title))
            {
                PortalPanelBase[] panels = this.AllPortalPanels;
                if(null != panels)
                {
                    foreach(PortalPanelBase panel in panels)
                    {
                        if(panel.Title == title)
                        {
                            retVal = panel;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        protected virtual void OnPanelResize(object sender, EventArgs e)
        {
            // Any panel's size change triggers a full relayout of all panels.
            this.PositionPanels();
        }
	}
}

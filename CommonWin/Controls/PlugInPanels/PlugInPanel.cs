using Common.Logging;
using Common.Config.Items;
using CommonWin.Controls.Standard;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace CommonWin.Controls.PlugInPanels
{
	/// <summary>
	/// This class represents a plugin panel
	/// </summary>
    public class PlugInPanel : PanelBase
	{
		#region Construction and Destruction

		/// <summary>
		/// Creates a PlugInPanel
		/// </summary>
		public PlugInPanel(object identifier)
		{
            // The identifier is stored as given, even when null, and GetIdentifier hands back that
            // same object.
            Logs.Dbg.Log(identifier, this, "Constructor", "No identifier provided");
            m_identifier = identifier;
            InitializeComponent();
            // Both constructors finish with the system control background, so every plug-in panel
            // matches the surrounding dialog.
            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Creates a PlugInPanel without a valid identifier
        /// </summary>
        public PlugInPanel()
        {
            // This leaves the identifier null, so GetIdentifier returns null for panels built this
            // way.
            InitializeComponent();
            BackColor = SystemColors.Control;
        }
		#endregion


        #region Attributes

        private object              m_identifier;

        /// <summary>
        /// These defaults only outline the design-time area in OnPaint; the panel's real size is
        /// set in InitializeComponent.
        /// </summary>
        private int                 m_defaultHeight = 312;
        private int                 m_defaultWidth = 304;
        private int                 m_defaultLeftGap = 10;
        private int                 m_defaultTopGap = 10;

		#endregion


		#region Attribute Methods

		/// <summary>
		/// Default panel height
		/// </summary>
		public int DefaultHeight
		{
			get { return m_defaultHeight; } 
			set { m_defaultHeight = value; }
		}

		/// <summary>
		/// Default panel width
		/// </summary>
		public int DefaultWidth 
		{
			get { return m_defaultWidth; } 
			set { m_defaultWidth = value; }
		}

		/// <summary>
		/// Default panel left gap value
		/// </summary>
		public int DefaultLeftGap 
		{
			get { return m_defaultLeftGap; } 
			set { m_defaultLeftGap = value; }
		}

		/// <summary>
		/// Default panel top gap value
		/// </summary>
		public int DefaultTopGap 
		{
			get { return m_defaultTopGap; } 
			set { m_defaultTopGap = value; }
		}

		#endregion


        #region Methods

        /// <summary>
        /// Updates the display
        /// </summary>
		public virtual void UpdateDisplay()
		{
            // OnCreateControl calls this once the control is created. Subclasses override it to
            // fill the panel; the base only logs.
            Logs.Dbg.LogNotImplemented(this, "UpdateDisplay");
        }

        /// <summary>
        /// Gets the identifier
        /// </summary>
        /// <returns></returns>
        public object GetIdentifier()
        {
            return m_identifier;
        }

        #endregion


		#region Control Overridden Methods

		/// <summary>
		/// Creating the control now
		/// </summary>
		protected override void OnCreateControl()
		{
            // Perform any cleaning normally performed for control creation
			base.OnCreateControl();

			// Set the foreground color
			ForeColor = SystemColors.ControlText;

            // Update the display
            UpdateDisplay();
		}

        /// <summary>
        /// Paints the panel, outlining the default area while in design mode
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The outline is drawn only in the designer; at run time painting is left to the base.
            if (this.DesignMode)
            {
                Pen focusPen = new Pen(Color.Blue, 1.0f);
                // Width and height act as right and bottom coordinates, so the defaults give a 294
                // by 302 box from (10,10) to (304,312).
                e.Graphics.DrawLine(focusPen, DefaultLeftGap, DefaultTopGap, DefaultWidth, DefaultTopGap);
                e.Graphics.DrawLine(focusPen, DefaultWidth, DefaultTopGap, DefaultWidth, DefaultHeight);
                e.Graphics.DrawLine(focusPen, DefaultWidth, DefaultHeight, DefaultLeftGap, DefaultHeight);
                e.Graphics.DrawLine(focusPen, DefaultLeftGap, DefaultHeight, DefaultLeftGap, DefaultTopGap);
            }
        }
        #endregion

        #region Component Designer generated code

		/// <summary>
		/// Initializes the component contents
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			// 
			// PlugInPanel
			// 
			AutoScaleDimensions = new SizeF(8F, 16F);
			AutoScroll = true;
			FillParent = true;
			ForeColor = System.Drawing.SystemColors.ControlText;
			Name = "PlugInPanel";
			Size = new System.Drawing.Size(856, 754);

			this.ResumeLayout(false);
		}

		#endregion
    }
}

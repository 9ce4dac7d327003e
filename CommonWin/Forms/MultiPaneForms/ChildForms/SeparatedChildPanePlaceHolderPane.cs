using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// Summary description for SeparatedChildPanePlaceHolderPane.
	/// </summary>
    public class SeparatedChildPanePlaceHolderPane : CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes.NavigationPaneBase
	{
		private System.Windows.Forms.Button btnMerge;
		private System.Windows.Forms.Panel panel;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The pane this placeholder stands in for. It stays null when the public constructor gets
        /// null or the protected constructor is used, and then every forwarding method does
        /// nothing.
        /// </summary>
        private ChildMultiPaneFormBase m_associatedPane;
		/// <summary>
		/// The m_associatedPane* fields keep a snapshot of the real pane's chrome, taken in
		/// SeparatePanes, so that MergePanes can restore it. They keep their initial values until
		/// SeparatePanes reaches a parent pane set.
		/// </summary>
		private bool m_associatedPaneControlBox;
		private bool m_associatedPaneMinimizeBox;
		private bool m_associatedPaneMaximizeBox;
		private Icon m_associatedPaneIcon;
		private bool m_associatedPaneShowIcon;
		private DockStyle m_associatedPaneDockStyle;
		/// <summary>
		/// Starts as Sizable rather than the enum's default, so Sizable is what MergePanes restores
		/// if SeparatePanes never captured a border style.
		/// </summary>
		private FormBorderStyle m_associatedPaneNormalBorderStyle = FormBorderStyle.Sizable;
		// Constructors...
        public SeparatedChildPanePlaceHolderPane(ChildMultiPaneFormBase separatingPane) : base()
		{
			Common.Logging.Logs.Dbg.Log(separatingPane, this, "Constructor", "No separating pane provided");
			// With no pane to stand in for, the form is closed at once and InitializeComponent is
			// never run, so btnMerge and panel stay null.
			if (separatingPane != null)
			{
				m_associatedPane = separatingPane;
				// Required designer support...
				InitializeComponent();
				// CanSeparateFromFrame is cleared on the placeholder itself before SeparatePanes
				// swaps it into the pane set.
				CanSeparateFromFrame = false;
				SeparatePanes();
			}
			else
				Close();
		}
		/// <summary>
		/// m_associatedPane is private and is not set here, so SeparatePanes returns at once and
		/// every forwarding override does nothing.
		/// </summary>
		protected SeparatedChildPanePlaceHolderPane() : base()
		{
			// Required designer support...
			InitializeComponent();
			CanSeparateFromFrame = false;
			SeparatePanes();
		}
		// Pane overrides...
		// Actual pane functions...
		public override void SetSelectionByTagValue(object tagValue)
		{
			// Each navigation override below has the same shape. With no associated pane it does
			// nothing. When that pane is a NavigationPaneBase, the call is passed on unchanged.
			// Otherwise only the pane's short class name is logged.
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "SetSelectionByTagValue", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.SetSelectionByTagValue(tagValue);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "SetSelectionByTagValue", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void ClearSelections()
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "ClearSelections", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.ClearSelections();
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "ClearSelections", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void AddNavigatedItems(IMultiPaneEntity[] items)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "AddNavigatedItems", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.AddNavigatedItems(items);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "AddNavigatedItems", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void AddNavigatedItems(int index, IMultiPaneEntity[] items)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "AddNavigatedItems", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.AddNavigatedItems(index, items);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "AddNavigatedItems", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void AddNavigatedItem(IMultiPaneEntity item)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "AddNavigatedItem", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.AddNavigatedItem(item);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "AddNavigatedItem", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void AddNavigatedItem(int index, IMultiPaneEntity item)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "AddNavigatedItem", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.AddNavigatedItem(index, item);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "AddNavigatedItem", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override NavigationPanes.NavigationPaneAutoLoadType GetAutoLoadType()
		{
			// None is what callers get when there is no associated pane or it is not a navigation
			// pane.
			NavigationPanes.NavigationPaneAutoLoadType result = CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes.NavigationPaneAutoLoadType.None;
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "GetAutoLoadType", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    result = navigationPane.GetAutoLoadType();
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "GetAutoLoadType", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
			return result;
		}
		public override void SetAutoLoadType(NavigationPanes.NavigationPaneAutoLoadType autoLoadType)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "SetAutoLoadType", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.SetAutoLoadType(autoLoadType);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "SetAutoLoadType", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void UpdateSelections()
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "UpdateSelections", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.UpdateSelections();
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "UpdateSelections", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		public override void InsertNavigatedPane(int index, ChildMultiPaneFormBase navigatedPane)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "InsertNavigatedPane", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.InsertNavigatedPane(index, navigatedPane);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "InsertNavigatedPane", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
        /// <summary>
        /// Same forwarding as the overload above, except that a whole pane set is inserted at the
        /// index instead of a single pane.
        /// </summary>
        public override void InsertNavigatedPane(int index, MultiPaneSets.MultiPaneSetBase navigatedPaneSet)
		{
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "InsertNavigatedPane", "No associated pane found");
            if (m_associatedPane != null)
            {
                if (m_associatedPane is NavigationPanes.NavigationPaneBase)
                {
                    NavigationPanes.NavigationPaneBase navigationPane = (NavigationPanes.NavigationPaneBase)m_associatedPane;
                    navigationPane.InsertNavigatedPane(index, navigatedPaneSet);
                }
                else
                    Common.Logging.Logs.Dbg.Log(this, "InsertNavigatedPane", "The associated pane isn't a NavigationPaneBase object, it's a(n) " + ShortClassName(m_associatedPane) + " instead");
            }
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnMerge = new System.Windows.Forms.Button();
			this.panel = new System.Windows.Forms.Panel();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnMerge
			// 
			this.btnMerge.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnMerge.Location = new System.Drawing.Point(54, 116);
			this.btnMerge.Name = "btnMerge";
			this.btnMerge.Size = new System.Drawing.Size(182, 27);
			this.btnMerge.TabIndex = 0;
			this.btnMerge.Text = "Restore the Original Pane";
			this.btnMerge.UseVisualStyleBackColor = true;
			this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
			// 
			// panel
			// 
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel.Controls.Add(this.btnMerge);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(292, 260);
			this.panel.TabIndex = 1;
			// 
			// SeparatedChildPanePlaceHolderPane
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.Controls.Add(this.panel);
			this.Name = "SeparatedChildPanePlaceHolderPane";
			this.Text = "SeparatedChildPanePlaceHolderPane";
			this.ResizeEnd += new System.EventHandler(this.OnResizeEnd);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Event Handlers
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
        /// <summary>
        /// Asks the real pane to remerge rather than calling MergePanes from here. The comment
        /// below notes that this handler must not close the placeholder itself.
        /// </summary>
        private void btnMerge_Click(object sender, System.EventArgs e)
		{
			// be sure not to close myself when merging...
			m_associatedPane.OnRemergePaneToFrame();
		}
        /// <summary>
        /// Called from both constructors. Order matters. The real pane's chrome is saved before
        /// being overwritten with the MDI parent's. The placeholder then takes the saved chrome and
        /// the pane's title, so it looks like the pane it replaces. The real pane leaves the MDI
        /// parent before ReplaceWith swaps the two in the pane set.
        /// </summary>
        protected virtual void SeparatePanes()
		{
            if (m_associatedPane != null)
            {
                MultiPaneSets.MultiPaneSetBase paneSet = m_associatedPane.GetParentPaneSet();
                Common.Logging.Logs.Dbg.Log(paneSet, this, "SeparatePanes", "No parent pane set found");
                // Without a parent pane set there is no slot to take over, so the placeholder is
                // only detached from any MDI parent and the real pane is left as it was.
                if (paneSet != null)
                {
                    // prepare the pane...
                    m_associatedPaneNormalBorderStyle = m_associatedPane.FormBorderStyle;
                    m_associatedPaneControlBox = m_associatedPane.ControlBox;
                    m_associatedPaneMinimizeBox = m_associatedPane.MinimizeBox;
                    m_associatedPaneMaximizeBox = m_associatedPane.MaximizeBox;
                    m_associatedPaneIcon = m_associatedPane.Icon;
                    m_associatedPaneShowIcon = m_associatedPane.ShowIcon;
                    m_associatedPaneDockStyle = m_associatedPane.Dock;
                    // prepare the prepare the placeholder...
                    this.MdiParent = m_associatedPane.MdiParent;
                    // The real pane takes the MDI parent form's border, box and icon settings and
                    // is undocked. It keeps this state until MergePanes restores the snapshot.
                    m_associatedPane.FormBorderStyle = this.MdiParent.FormBorderStyle;
                    m_associatedPane.ControlBox = this.MdiParent.ControlBox;
                    m_associatedPane.MinimizeBox = this.MdiParent.MinimizeBox;
                    m_associatedPane.MaximizeBox = this.MdiParent.MaximizeBox;
                    m_associatedPane.Icon = this.MdiParent.Icon;
                    m_associatedPane.ShowIcon = this.MdiParent.ShowIcon;
                    m_associatedPane.Dock = DockStyle.None;
                    //
                    this.FormBorderStyle = m_associatedPaneNormalBorderStyle;
                    this.ControlBox = m_associatedPaneControlBox;
                    this.MinimizeBox = m_associatedPaneMinimizeBox;
                    this.MaximizeBox = m_associatedPaneMaximizeBox;
                    this.Icon = m_associatedPaneIcon;
                    this.ShowIcon = m_associatedPaneShowIcon;
                    // The placeholder also takes the real pane's title in place of the designer
                    // text.
                    this.Text = m_associatedPane.Text;
                    // Cleared only after the placeholder has copied this MDI parent, so the
                    // placeholder already has a parent before ReplaceWith puts it in the pane set.
                    m_associatedPane.MdiParent = null;
                    //
                    // do it...
                    paneSet.ReplaceWith(m_associatedPane, this);
                    // After the swap, the placeholder is navigated to and the real pane is made
                    // dominant. The parent frame is then told to move panes to fit; this needs
                    // this form's ParentForm to be a ParentMultiPaneFormBase.
                    Util.MultiPaneFormsHelper.NavigateToTagItem(this);
                    m_associatedPane.SetMultiPaneDominance(true);
                    ((ParentForms.ParentMultiPaneFormBase)this.ParentForm).MovePanesToFit();
                }
                else
                    this.MdiParent = null;
            }
		}
		/// <summary>
		/// Reverses SeparatePanes. The real pane rejoins this placeholder's MDI parent and gets
		/// back its saved chrome and dock style. ReplaceWith then puts it back in the pane set in
		/// place of this form. Nothing happens if there is no associated pane or it no longer has a
		/// parent pane set. The title copied by SeparatePanes is not touched.
		/// </summary>
		public virtual void MergePanes()
		{
            if (m_associatedPane != null)
            {
                MultiPaneSets.MultiPaneSetBase paneSet = m_associatedPane.GetParentPaneSet();
                Common.Logging.Logs.Dbg.Log(paneSet, this, "MergePanes", "No parent pane set found");
                if (paneSet != null)
                {
                    // prepare the pane...
                    m_associatedPane.MdiParent = this.MdiParent;
                    // prepare the placeholder...
                    m_associatedPane.FormBorderStyle = m_associatedPaneNormalBorderStyle;
                    m_associatedPane.ControlBox = m_associatedPaneControlBox;
                    m_associatedPane.MinimizeBox = m_associatedPaneMinimizeBox;
                    m_associatedPane.MaximizeBox = m_associatedPaneMaximizeBox;
                    m_associatedPane.Icon = m_associatedPaneIcon;
                    m_associatedPane.ShowIcon = m_associatedPaneShowIcon;
                    m_associatedPane.Dock = m_associatedPaneDockStyle;
                    //
                    // do it...
                    paneSet.ReplaceWith(this, m_associatedPane);
                    // The placeholder closes only after the real pane is back in its slot, and
                    // dominance is given to the real pane last.
                    this.Close();
                    m_associatedPane.SetMultiPaneDominance(true);
                }
            }
		}

		private void OnResizeEnd(object sender, System.EventArgs e)
		{
            // Centers the merge button using the form's outer Width and Height with integer
            // division. For a form 292 wide and 260 tall, the 182x27 button gets Left 146-91=55
            // and Top 130-13=117.
            int paneCenterX = (this.Width / 2);
			int paneCenterY = (this.Height / 2);
			this.btnMerge.Left = paneCenterX - (this.btnMerge.Width / 2);
			this.btnMerge.Top = paneCenterY - (this.btnMerge.Height / 2);
		}
        public override void OnPaneEvent(IMultiPaneForm sender, PaneEventArgs e)
		{
			// The placeholder handles the event through its base first. It then passes the same
			// sender and args to the real pane, so that pane still sees pane events while it is
			// separated.
			base.OnPaneEvent (sender, e);
			// forward the event...
			Common.Logging.Logs.Dbg.Log(m_associatedPane, this, "OnPaneEvent", "No associated pane found");
            if (m_associatedPane != null)
                m_associatedPane.OnPaneEvent(sender, e);
		}
        /// <summary>
        /// Lets code holding the placeholder reach the separated pane. Returns null when there is
        /// none.
        /// </summary>
        public override ChildMultiPaneFormBase GetTheRealPane()
        {
            return m_associatedPane;
        }
        public override void SetMultiPaneDominance(bool isDominant)
        {
            // Dominance is mirrored onto the real pane, so making the placeholder dominant also
            // makes the separated pane dominant.
            base.SetMultiPaneDominance(isDominant);
            if (m_associatedPane != null)
            {
                m_associatedPane.SetMultiPaneDominance(isDominant);
            }
        }
        #endregion
    }
}

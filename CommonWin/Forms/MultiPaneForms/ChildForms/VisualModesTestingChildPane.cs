using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.Logging;
using Common.Rights;
using Common.Util;
using CommonWin.BaseClasses;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
    /// <summary>
    /// Helps when testing the socket pane frame, at least as regards visual modes.
    /// </summary>
    public class VisualModesTestingChildPane : ChildMultiPaneFormBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VisualModesTestingChildPane()
        {
            InitializeComponent();
            // Replaces the title that InitializeComponent sets.
            Text = "Visual Modes Testing Tools";
        }
        #region Event Handlers
        /// <summary>
        /// Initializes the controls of this form.
        /// </summary>
        /// <param name="e">Standard arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filled here rather than in the constructor because it reads ParentForm, which is
            // still null while the constructor runs.
            LoadControls();
        }
        /// <summary>
        /// Changes the visual mode of the currently selected childs pane to the newly selected value.
        /// </summary>
        /// <param name="sender">Standard.</param>
        /// <param name="e">Standard.</param>
        private void cbxVisualMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made in code while loading must not be pushed back onto the pane.
            // LoadVisualModeControl itself sets the index to -1 and then to the pane's mode.
            if (!m_loading)
            {
                if (m_selectedPane != null)
                {
                    string newModeName = ComboBoxHelper.GetSelectedItemTextString(cbxVisualMode);
                    if (newModeName != null)
                    {
                        // The combo items are the VisualMode names put there by SetEnumValues, so
                        // each one maps back to a member.
                        VisualMode newMode = (VisualMode)EnumHelper.GetValueFromName(typeof(VisualMode), newModeName);
                        m_selectedPane.SetVisualMode(newMode);
                    }
                }
            }
        }
        /// <summary>
        /// Loads the borders, visual mode, and rights controls with the current settings of the newly selected child pane.
        /// </summary>
        /// <param name="sender">Standard.</param>
        /// <param name="e">Standard.</param>
        private void cbxChildPane_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get the actual selected control - see comment below 
            ToStringControlWrapper wrapper = (ToStringControlWrapper)ComboBoxHelper.GetSelectedObject(cbxChildPane);
            if (wrapper != null)
            {
                // unwrap the control, recasting it back to a child pane
                m_selectedPane = (ChildMultiPaneFormBase)wrapper.TheControl;
                // load in the controls
                if (!m_loading)
                {
                    // During loading the pane is still recorded, but reloading waits for the call
                    // at the end of LoadControls, after the flag is cleared.
                    LoadPaneChildControls();
                }
            }
        }
        /// <summary>
        /// Updates the currently selected rights in the user rights variable.
        /// </summary>
        /// <param name="sender">Standard.</param>
        /// <param name="e">Standard.</param>
        private void lbxUserRights_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadRightsControl changes the selection in code, which raises this event. Without
            // the guard, a half-rebuilt selection would be written into the shared rights.
            if (!m_loading)
            {
                // get current rights
                UserRights currentRights = FormBase.GetRights();
                // get new rights
                AvailableRight[] newRights = GetSelectedRights();
                // replace rights
                FormBase.SetRights(newRights);
                // reload in order to update misc user rights control and visual mode
                LoadRightsControl();
            }
        }
        #endregion
        #region Interface Methods
        /// <summary>
        /// Returns the current rights of the user (in the rights control right box).
        /// </summary>
        /// <returns>The selected rights.</returns>
        protected AvailableRight[] GetSelectedRights()
        {
            // Stays null, not an empty array, when nothing is selected. The array grows by one
            // element per selected right.
            AvailableRight[] selectedRights = null;
            object[] rights = ListBoxHelper.GetSelectedItems(lbxUserRights);
            if (rights != null)
            {
                foreach (object nextRight in rights)
                {
                    selectedRights = (AvailableRight[])ArrayHelper.Append(selectedRights, nextRight, typeof(AvailableRight));
                }
            }
            return selectedRights;
        }
        #endregion
        /// <summary>
        /// Assigns the controls their default values. Also assigns memory variable to the current item.
        /// </summary>
        protected void LoadControls()
        {
            // Filling the combos and the list below raises their selection events. The flag makes
            // those handlers do nothing, except that the child pane handler still records the
            // selected pane.
            m_loading = true;
            // The parent must be a ParentMultiPaneFormBase or null; any other parent form makes
            // this cast throw.
            ParentMultiPaneFormBase frameForm = (ParentMultiPaneFormBase)ParentForm;
            Logs.Dbg.Log(frameForm, this, "LoadControls", "No parent form found");
            // if the parent is a multi paned form
            if (frameForm != null)
            {
                // get the frame form's controls
                ChildMultiPaneFormBase[] childPanes = frameForm.ChildPanes;
                // convert controls to wrapped controls & assign to combo
                ToStringControlWrapper[] wrappers = ControlHelper.GetWrappersFrom(childPanes);
                // Index 0 selects the first pane in the list, which becomes the pane under test.
                ComboBoxHelper.SetItems(cbxChildPane, wrappers, 0);
                // load visual modes
                ComboBoxHelper.SetEnumValues(cbxVisualMode, typeof(VisualMode));
                // Only a placeholder selection; LoadVisualModeControl replaces it with the pane's
                // actual mode.
                cbxVisualMode.SelectedIndex = 0;
                // load rights
                AvailableRight[] availableRights = AvailableRights.GetCurrentProductAvailableRights();
                ListBoxHelper.SetItems(lbxUserRights, (object[])availableRights);
            }
            // Must be cleared before LoadPaneChildControls. The load methods below set and clear
            // the flag themselves, so they never nest and always leave it false.
            m_loading = false;

            // Runs even without a parent form. The rights list then has no items, and the mode
            // combo is left with no selection.
            LoadPaneChildControls();
        }
        /// <summary>
        /// Load in the visual mode and rights.
        /// </summary>
        protected void LoadPaneChildControls()
        {
            LoadVisualModeControl();
            LoadRightsControl();
        }
        /// <summary>
        /// Assigns the visual mode control its default value.
        /// </summary>
        protected void LoadVisualModeControl()
        {
            m_loading = true;
            // select nothing
            cbxVisualMode.SelectedIndex = -1;
            // if there is a currently selected pane
            if (m_selectedPane != null)
            {
                VisualMode currentMode = m_selectedPane.GetVisualMode();
                // Selects by enum member name, matching how the items were added.
                ComboBoxHelper.SelectComboBoxString(cbxVisualMode, currentMode.ToString());
            }
            m_loading = false;
        }
        /// <summary>
        /// Assigns the rights control its default value. If no parent pane is found use values from the rights in memory.
        /// </summary>
        protected void LoadRightsControl()
        {
            m_loading = true;
            // Cleared first so rights no longer held are not left highlighted.
            lbxUserRights.SelectedItems.Clear();
            UserRights currentRights = FormBase.GetRights();
            Logs.Dbg.Log(currentRights, this, "LoadRightsControl", "No user rights found");
            // With no rights in memory, the list is left with nothing selected.
            if (currentRights != null)
            {
                object[] availableRights = currentRights.GetRights();
                ListBoxHelper.SelectItems(lbxUserRights, availableRights);
            }
            m_loading = false;
        }
        /// <summary>
        /// Cleans up this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Hack created with designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxChildPane = new System.Windows.Forms.ComboBox();
            this.lblChildPane = new System.Windows.Forms.Label();
            this.cbxVisualMode = new System.Windows.Forms.ComboBox();
            this.lblVisualModes = new System.Windows.Forms.Label();
            this.lblUserRights = new System.Windows.Forms.Label();
            this.lbxUserRights = new System.Windows.Forms.ListBox();
            this.grpVisualMode = new System.Windows.Forms.GroupBox();
            this.grpSelectedRights = new System.Windows.Forms.GroupBox();
            this.grpVisualMode.SuspendLayout();
            this.grpSelectedRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxChildPane
            // 
            this.cbxChildPane.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxChildPane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChildPane.FormattingEnabled = true;
            this.cbxChildPane.Location = new System.Drawing.Point(15, 50);
            this.cbxChildPane.Name = "cbxChildPane";
            this.cbxChildPane.Size = new System.Drawing.Size(534, 24);
            this.cbxChildPane.Sorted = true;
            this.cbxChildPane.TabIndex = 1;
            this.cbxChildPane.SelectedIndexChanged += new System.EventHandler(this.cbxChildPane_SelectedIndexChanged);
            // 
            // lblChildPane
            // 
            this.lblChildPane.AutoSize = true;
            this.lblChildPane.Location = new System.Drawing.Point(15, 30);
            this.lblChildPane.Name = "lblChildPane";
            this.lblChildPane.Size = new System.Drawing.Size(80, 17);
            this.lblChildPane.TabIndex = 0;
            this.lblChildPane.Text = "Child Pane:";
            // 
            // cbxVisualMode
            // 
            this.cbxVisualMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxVisualMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVisualMode.FormattingEnabled = true;
            this.cbxVisualMode.Location = new System.Drawing.Point(560, 50);
            this.cbxVisualMode.Name = "cbxVisualMode";
            this.cbxVisualMode.Size = new System.Drawing.Size(156, 24);
            this.cbxVisualMode.TabIndex = 3;
            this.cbxVisualMode.SelectedIndexChanged += new System.EventHandler(this.cbxVisualMode_SelectedIndexChanged);
            // 
            // lblVisualModes
            // 
            this.lblVisualModes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVisualModes.AutoSize = true;
            this.lblVisualModes.Location = new System.Drawing.Point(560, 30);
            this.lblVisualModes.Name = "lblVisualModes";
            this.lblVisualModes.Size = new System.Drawing.Size(89, 17);
            this.lblVisualModes.TabIndex = 2;
            this.lblVisualModes.Text = "Visual Mode:";
            // 
            // lblUserRights
            // 
            this.lblUserRights.AutoSize = true;
            this.lblUserRights.Location = new System.Drawing.Point(15, 33);
            this.lblUserRights.Name = "lblUserRights";
            this.lblUserRights.Size = new System.Drawing.Size(86, 17);
            this.lblUserRights.TabIndex = 0;
            this.lblUserRights.Text = "User Rights:";
            // 
            // lbxUserRights
            // 
            this.lbxUserRights.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxUserRights.FormattingEnabled = true;
            this.lbxUserRights.ItemHeight = 16;
            this.lbxUserRights.Location = new System.Drawing.Point(15, 53);
            this.lbxUserRights.Name = "lbxUserRights";
            this.lbxUserRights.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxUserRights.Size = new System.Drawing.Size(269, 372);
            this.lbxUserRights.Sorted = true;
            this.lbxUserRights.TabIndex = 1;
            this.lbxUserRights.SelectedIndexChanged += new System.EventHandler(this.lbxUserRights_SelectedIndexChanged);
            // 
            // grpVisualMode
            // 
            this.grpVisualMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpVisualMode.Controls.Add(this.lblChildPane);
            this.grpVisualMode.Controls.Add(this.cbxChildPane);
            this.grpVisualMode.Controls.Add(this.cbxVisualMode);
            this.grpVisualMode.Controls.Add(this.lblVisualModes);
            this.grpVisualMode.Location = new System.Drawing.Point(12, 12);
            this.grpVisualMode.Name = "grpVisualMode";
            this.grpVisualMode.Size = new System.Drawing.Size(732, 97);
            this.grpVisualMode.TabIndex = 0;
            this.grpVisualMode.TabStop = false;
            this.grpVisualMode.Text = "Visual Mode of Selected Pane";
            // 
            // grpSelectedRights
            // 
            this.grpSelectedRights.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSelectedRights.Controls.Add(this.lblUserRights);
            this.grpSelectedRights.Controls.Add(this.lbxUserRights);
            this.grpSelectedRights.Location = new System.Drawing.Point(12, 125);
            this.grpSelectedRights.Name = "grpSelectedRights";
            this.grpSelectedRights.Size = new System.Drawing.Size(302, 452);
            this.grpSelectedRights.TabIndex = 1;
            this.grpSelectedRights.TabStop = false;
            this.grpSelectedRights.Text = "Current User Rights (Shared by Forms)";
            // 
            // VisualModesTestingChildPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 601);
            this.Controls.Add(this.grpSelectedRights);
            this.Controls.Add(this.grpVisualMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "VisualModesTestingChildPane";
            this.Text = "Visual Modes Testing";
            this.grpVisualMode.ResumeLayout(false);
            this.grpVisualMode.PerformLayout();
            this.grpSelectedRights.ResumeLayout(false);
            this.grpSelectedRights.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// All purpose component container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// User selects pane to test here. No selection implies use this form's pane.
        /// </summary>
        private ComboBox cbxChildPane;
        /// <summary>
        /// Label for above control.
        /// </summary>
        private Label lblChildPane;
        /// <summary>
        /// User selects visual mode of this form or any other open child form to test.
        /// </summary>
        private ComboBox cbxVisualMode;
        /// <summary>
        /// Label for above control.
        /// </summary>
        private Label lblVisualModes;
        /// <summary>
        /// Label for the rights control.
        /// </summary>
        private Label lblUserRights;
        /// <summary>
        /// User selects the user rights the child form under test will see.
        /// </summary>
        private ListBox lbxUserRights;
        /// <summary>
        /// Panel surrounding the visual mode controls.
        /// </summary>
        private GroupBox grpVisualMode;
        /// <summary>
        /// Panel surrounding the rights controls.
        /// </summary>
        private GroupBox grpSelectedRights;
        /// <summary>
        /// The currently selected pane.
        /// </summary>
        private ChildMultiPaneFormBase m_selectedPane = null;
        /// <summary>
        /// Flag saying when this form is loading in information.
        /// </summary>
        private bool m_loading = false;
    }
}

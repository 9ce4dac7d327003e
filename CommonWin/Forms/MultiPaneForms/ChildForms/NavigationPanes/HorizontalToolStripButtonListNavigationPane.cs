/*
 * Navigation pane whose only content is a horizontal button list filling the pane. A click on a
 * button takes the object stored in that button's Tag and hands it to the inherited
 * NavigateToTagItem, so each button's Tag decides where it navigates. The same list is reported to
 * the base class as the dominant button list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Controls;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
    {
    /// <summary>
    /// Summary description for HorizontalToolStripButtonListNavigationPane.
    /// </summary>
    public class HorizontalToolStripButtonListNavigationPane : HorizontalToolStripButtonListNavigationPaneBase
        {
        private IContainer components;
        private HorizontalToolStripButtonList Navigation;

        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.Navigation = new CommonWin.Controls.HorizontalToolStripButtonList();
            this.SuspendLayout();
            // 
            // Navigation
            // 
            this.Navigation.BackColor = System.Drawing.SystemColors.Control;
            this.Navigation.Buttons = new CommonWin.Controls.HorizontalToolStripButtonDescription[0];
            this.Navigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Navigation.Location = new System.Drawing.Point(0, 0);
            this.Navigation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Navigation.Name = "Navigation";
            this.Navigation.Size = new System.Drawing.Size(253, 234);
            this.Navigation.TabIndex = 0;
            this.Navigation.ButtonClicked += new CommonWin.Controls.HorizontalToolStripButtonList.ButtonClickedEventHandler(this.OnButtonClicked);
            // 
            // HorizontalToolStripButtonListNavigationPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(253, 234);
            this.Controls.Add(this.Navigation);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ToolStripButtonListNavigationPane";
            this.Text = "Navigation";
            this.Controls.SetChildIndex(this.Navigation, 0);
            this.ResumeLayout(false);
            }

        public HorizontalToolStripButtonListNavigationPane()
            {
            InitializeComponent();
            }

        /// <summary>
        /// The load type goes to the base constructor and is assigned again after the designer
        /// layout has been built.
        /// </summary>
        public HorizontalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType autoLoadType)
            : base(autoLoadType)
            {
            InitializeComponent();

            AutoLoadType = autoLoadType;
            }

        protected override HorizontalToolStripButtonList GetDominantToolStripButtonList()
            {
            return Navigation;
            }

        private void OnButtonClicked(object sender, ToolStripButtonListEventArgs e)
            {
            object tagItem = e.TheButton.Tag;
            NavigateToTagItem(tagItem);
            }
        }
    }

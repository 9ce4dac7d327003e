using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonWin.Forms
{
	/// <summary>
	/// This class presents text to the user in a fairly standard form
	/// </summary>
	public class TextDisplayForm : FormBase
	{
		#region Constants
		/// <summary>
		/// The distance that the top of the displayed text is placed from
		/// the top of the dialog
		/// </summary>
		private const int	TOP_GAP								= 20;
		/// <summary>
		/// The distance that the bottom of the displayed text is placed from
		/// the bottom of the dialog
		/// </summary>
		private const int	BOTTOM_GAP							= 20;
		/// <summary>
		/// The distance between the top and bottom controls
		/// </summary>
		private const int	VERT_CONTROL_GAP					= 20;
		/// <summary>
		/// The distance that the left of the control is placed from
		/// the left side of the form
		/// </summary>
		private const int	LEFT_GAP							= 20;
		/// <summary>
		/// The distance that the right of the control is placed from
		/// the right side of the form
		/// </summary>
		private const int	RIGHT_GAP							= 20;
		/// <summary>
		/// The distance between the left and right controls
		/// </summary>
		private const int	CENTER_GAP							= 20;
		#endregion
		#region Control member declarations
		/// <summary>
		/// Holds the caption
		/// </summary>
		private System.Windows.Forms.Label lblCaption;
		/// <summary>
		/// Holds the display text
		/// </summary>
		private System.Windows.Forms.TextBox tbxText;
		/// <summary>
		/// The close button
		/// </summary>
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// The save button
		/// </summary>
		private System.Windows.Forms.Button btnSaveChangesAndClose;
		#endregion
		#region Attribute member declarations
		/// <summary>
		/// Whether or not the text can be changed
		/// </summary>
		private bool		m_editingAllowed			= false;
		/// <summary>
		/// Whether or not there are changes to the text
		/// </summary>
		private bool		m_hasChanges				= false;
		/// <summary>
		/// Whether or not the 'Save' button has been enabled
		/// </summary>
		private bool		m_saveEnabled				= false;
		/// <summary>
		/// The caption
		/// </summary>
		private string		m_textCaption				= "";
		/// <summary>
		/// The text being displayed
		/// </summary>
		private string		m_textToDisplay				= "No text to display";
		#endregion
		#region TextDisplayForm Constructor
		/// <summary>
		/// Default the constructor
		/// </summary>
		public TextDisplayForm()
		{
			InitializeComponent();
			// The window title is the product name; TextCaption only fills the label above the
			// text.
			this.Text = CommonWin.Util.ApplicationHelper.ProductName();
		}
		#endregion
		#region Methods - InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify the contents of
		/// this method with the code editor
		/// </summary>
		private void InitializeComponent() 
		{
			this.tbxText = new System.Windows.Forms.TextBox();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSaveChangesAndClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbxText
			// 
			this.tbxText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tbxText.Location = new System.Drawing.Point(10, 46);
			this.tbxText.Multiline = true;
			this.tbxText.Name = "tbxText";
			this.tbxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxText.Size = new System.Drawing.Size(672, 380);
			this.tbxText.TabIndex = 1;
			this.tbxText.WordWrap = false;
			this.tbxText.TextChanged += new System.EventHandler(this.tbxText_TextChanged);
			// 
			// lblCaption
			// 
			this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblCaption.Location = new System.Drawing.Point(10, 18);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(672, 19);
			this.lblCaption.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.Location = new System.Drawing.Point(355, 452);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(183, 27);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSaveChangesAndClose
			// 
			this.btnSaveChangesAndClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnSaveChangesAndClose.Location = new System.Drawing.Point(154, 452);
			this.btnSaveChangesAndClose.Name = "btnSaveChangesAndClose";
			this.btnSaveChangesAndClose.Size = new System.Drawing.Size(182, 27);
			this.btnSaveChangesAndClose.TabIndex = 2;
			this.btnSaveChangesAndClose.Text = "&Save Changes and Close";
			this.btnSaveChangesAndClose.Click += new System.EventHandler(this.btnSaveChangesAndClose_Click);
			// 
			// TextDisplayForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(694, 494);
			this.Controls.Add(this.btnSaveChangesAndClose);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.tbxText);
			this.Name = "TextDisplayForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Properties - TextToDisplay, TextCaption, EditingAllowed
		/// <summary>
		/// Gets or sets the text to display
		/// </summary>
		public string TextToDisplay
		{
			get
			{
				return NewString(m_textToDisplay);
			}
			set
			{
				m_textToDisplay = NewString(value);
				// Assigning the control text raises tbxText_TextChanged, so with editing allowed
				// this alone can enable saving and set HasTextChanges.
				tbxText.Text = m_textToDisplay;
				// Moves focus off the text box to the close button.
				btnClose.Focus();
			}
		}
		/// <summary>
		/// Gets or sets the caption for the displayed text
		/// </summary>
		public string TextCaption
		{
			get
			{
				return NewString(m_textCaption);
			}
			set
			{
				m_textCaption = NewString(value);
				lblCaption.Text = m_textCaption;
			}
		}
		/// <summary>
		/// Gets or sets whether or not editing is allowed
		/// </summary>
		public bool EditingAllowed
		{
			get
			{
				return m_editingAllowed;
			}
			set
			{
				m_editingAllowed = value;
				// Applied at once here and again in OnLoad, so it does not matter whether this is
				// set before or after the form is shown.
				SetEditingAllowedControlSettings();
			}
		}
		/// <summary>
		/// Returns <c>true</c> if the text has been changed.
		/// </summary>
		public bool HasTextChanges
		{
			get
			{
				return m_hasChanges;
			}
		}
		#endregion
		#region Methods - OnLoad, SetEditingAllowedControlSettings, SetTextIntoControl, GetTextFromControl, SaveChangesIfAppropriate
		/// <summary>
		/// Called when the form is loaded
		/// </summary>
		/// <param name="e">
		/// The <see cref="System.EventArgs">system event args</see>.
		/// </param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The designer leaves the save button enabled, so this disables it when editing was
			// never allowed.
			SetEditingAllowedControlSettings();
			// Leaves no text shown as selected when the form opens.
			tbxText.SelectionLength = 0;
		}
		/// <summary>
		/// Sets the control settings dependent upon whether or not editing is allowed
		/// </summary>
		protected void SetEditingAllowedControlSettings()
		{
			if (EditingAllowed)
			{
				// Enabled as soon as editing is allowed, before any change is typed.
				btnSaveChangesAndClose.Enabled = true;
			}
			else
			{
				// Disable the save button
				btnSaveChangesAndClose.Enabled = false;
			}
		}
		/// <summary>
		/// Sets the text into the control. Handles tab replacement.
		/// </summary>
		/// <param name="text">
		/// The <c>string</c> text to put into the displayed control.
		/// </param>
		protected void SetTextIntoControl(string text)
		{
			// Cleared first so that null or empty input leaves an empty box rather than earlier
			// text.
			tbxText.Text = "";

			Common.Logging.Logs.Dbg.Log(EmptyObject(text), this, "SetTextIntoControl", "No text provided");
			if (!EmptyObject(text))
			{
				// Replace tabs since they're not recoverable.
				text = text.Replace("\t", "     ");

				// A tab becomes five spaces, e.g. "a\tb" shows as "a     b", and a later save
				// stores the spaces, not the tab.
				tbxText.Text = text;
			}
		}
		/// <summary>
		/// Gets the text from the control
		/// </summary>
		/// <returns>
		/// The <c>string</c> content currently in the 'text' control.
		/// </returns>
		protected string GetTextFromControl()
		{
			return tbxText.Text;
		}
		/// <summary>
		/// Changes the text in the control into the text form object's value.
		/// </summary>
		protected void SaveChangesIfAppropriate()
		{
			// Without a recorded change the stored text stays as it was set, even after the save
			// button is pressed.
			if (m_hasChanges)
			{
				// Goes through the property so the stored text and the control hold the same
				// value.
				TextToDisplay = GetTextFromControl();
			}
		}
		#endregion
		#region Control event handlers
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnSaveChangesAndClose_Click(object sender, EventArgs e)
		{
			// Saves before closing so callers reading TextToDisplay after the dialog see the
			// edits.
			SaveChangesIfAppropriate();
			Close();
		}

		private void tbxText_TextChanged(object sender, EventArgs e)
		{
			// The body runs once: after m_saveEnabled is set, nothing here clears it or
			// HasTextChanges.
			if (EditingAllowed && !m_saveEnabled)
			{
				// Enable the save button
				btnSaveChangesAndClose.Enabled = true;
				// Remember that we've enabled the button
				m_saveEnabled = true;
				// Remember that we've seen changes
				m_hasChanges = true;
			}
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Util;
using Common.BaseClasses;
using Common.Util;

namespace CommonWin.Forms
{
	/// <summary>
	/// Summary description for ExceptionErrorDisplayForm.
	/// </summary>
	public class ExceptionErrorDisplayForm : FormBase
	{
        private TextBox lblText;
		private Label lblCaption;
		private Button btnClose;
		private Exception m_exception;
		private string m_textCaption="";
		private string m_defaultText="No text or file not found";

		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionErrorDisplayForm"/> class.
		/// </summary>
		public ExceptionErrorDisplayForm()
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName();
			// Only this constructor shows DefaultText. Setting DefaultText later does not change
			// the text already shown.
			lblText.Text = m_defaultText;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionErrorDisplayForm"/> class.
		/// </summary>
		/// <param name="ex">The ex.</param>
		public ExceptionErrorDisplayForm(Exception ex)
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName();
			m_exception = ex;
			UpdateTextInDisplay();
		}
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent() {
            lblText = new TextBox();
			lblCaption = new Label();
			btnClose= new Button();
			this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.SystemColors.Control;
            this.lblText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblText.Location = new System.Drawing.Point(10, 37);
            this.lblText.Multiline = true;
            this.lblText.Name = "lblText";
            this.lblText.ScrollBars=ScrollBars.Both;
            this.lblText.Size = new System.Drawing.Size(946, 553);
            this.lblText.TabIndex = 1;
            this.lblText.WordWrap=false;
			// 
			// lblCaption
			// 
			this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.Location = new System.Drawing.Point(10, 9);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(946, 34);
			this.lblCaption.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(439, 612);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 34);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ExceptionErrorDisplayForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(968, 669);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.lblText);
			this.Name = "ExceptionErrorDisplayForm";
			this.Text = "ExceptionErrorDisplayForm";
			this.ResumeLayout(false);
            this.PerformLayout();
		}

		/// <summary>
		/// Gets or sets the exception to display.
		/// </summary>
		/// <value>The exception to display.</value>
		public Exception ExceptionToDisplay {
			get {
				return m_exception;
			}
			set {
				m_exception = value;
				UpdateTextInDisplay();
			}
		}

		/// <summary>
		/// Gets or sets the default text.
		/// </summary>
		/// <value>The default text.</value>
		public string DefaultText {
			get {
				return NewString(m_defaultText);
			}
			set {
				m_defaultText= NewString(value);
			}
		}
		/// <summary>
		/// Text to display at the top of the control.
		/// </summary>
		/// <value>The text caption.</value>
		public string TextCaption {
			get {
				return NewString(m_textCaption);
			}
			set {
				m_textCaption = NewString(value);
				lblCaption.Text = m_textCaption;
				// The layout is run again because showing or hiding the caption moves the top of
				// the text box.
				OnSizeChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the load event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Raises the <see cref="Control.SizeChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged (e);
			if (btnClose == null) return; // FormBase sizes the form before this one's controls exist
			int lft = 5;
			// Half the Close button's height is the margin used throughout the layout. With the
			// designed 34-pixel button that margin is 17.
			int brdrTHt = btnClose.Height/2;
			int iTld = lft;
			int wd;
            wd = this.ClientRectangle.Width;
			int wdth=wd -lft;
			int accumTop;
			accumTop = this.ClientRectangle.Height;
			int clntBottom = accumTop;
			accumTop = brdrTHt;
			if (!EmptyObject(lblCaption.Text)) {
				lblCaption.Top = accumTop;
				accumTop+=lblCaption.Height+brdrTHt;
				lblCaption.Left = iTld;
				lblCaption.Width = wdth-iTld;
				lblCaption.Visible = true;
			} else {
				lblCaption.Visible = false;
			}
			int closeTopMarg = clntBottom-brdrTHt;
			// With the designed 968x669 client area, Close gets top 669 - 17 - 34 = 618 and left
			// (968 - 90) / 2 = 439. With a caption, the text box then gets top 68 and height 618 -
			// 17 - 68 = 533.
			int closeTop = closeTopMarg-btnClose.Height;
			
			btnClose.Top = closeTop;
			int midx;
			midx = (wd-btnClose.Width)/2;
			btnClose.Left = midx;
			
			lblText.Top= accumTop;
			lblText.Left  = iTld;
			lblText.Width = wdth-iTld;
			lblText.Height = closeTop-brdrTHt-accumTop;
		}
		/// <summary>
		/// Updates the text in display.
		/// </summary>
		protected void UpdateTextInDisplay() {
			lblText.Text = ExceptionHelper.GetUsefulDescription(m_exception, new Indentation());
			// Focus moves to Close rather than the text box.
			btnClose.Select();
		}

	}
}

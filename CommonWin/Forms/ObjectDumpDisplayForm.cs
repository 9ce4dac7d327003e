/*
 * Shows a line-by-line text dump of an object in a list box, with an optional caption above it and
 * a centred Close button below it. Setting ObjectToDump rebuilds the list. The layout is computed
 * by hand in OnSizeChanged, and the TextCaption setter triggers that method so the list box moves
 * up when the caption is empty and down when it has text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonWin.Util;

namespace CommonWin.Forms
{
	/// <summary>
	/// Displays an object and its public properties in a list box
	/// </summary>
	public class ObjectDumpDisplayForm : FormBase
	{
		private System.Windows.Forms.ListBox lbxText;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// When this is null, SetObjectText leaves the list empty.
		/// </summary>
		private object m_object;
		private string m_textCaption = "";
		/// <summary>
		/// Only the parameterless constructor copies this into lbxText.Text, so setting DefaultText
		/// later does not change the list box.
		/// </summary>
		private string m_defaultText = "No object to dump provided";

		#region constructors and initializers

		public ObjectDumpDisplayForm()
		{
			InitializeComponent();

			//	It's all in the managed properties
			this.Text = ApplicationHelper.ProductName();
			lbxText.Text = m_defaultText;
		}

		public ObjectDumpDisplayForm( object objectToDump )
		{
			InitializeComponent();

			//	It's all in the managed properties
			this.Text = ApplicationHelper.ProductName();

			// Goes through the property after InitializeComponent, so lbxText already exists when
			// the list is filled.
			this.ObjectToDump = objectToDump;
		}

		private void InitializeComponent()
		{
			this.lbxText = new System.Windows.Forms.ListBox();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbxText
			// 
			this.lbxText.HorizontalScrollbar = true;
			this.lbxText.Location = new System.Drawing.Point(8, 32);
			this.lbxText.Name = "lbxText";
			this.lbxText.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lbxText.Size = new System.Drawing.Size(560, 342);
			this.lbxText.TabIndex = 1;
			// 
			// lblCaption
			// 
			this.lblCaption.Location = new System.Drawing.Point(8, 8);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(560, 23);
			this.lblCaption.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(256, 392);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ObjectDumpDisplayForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 429);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.lbxText);
			this.Name = "ObjectDumpDisplayForm";
			this.ResumeLayout(false);

		}
		#endregion


		#region properties
		public object ObjectToDump
		{
			get
			{
				return m_object;
			}
			set
			{
				m_object = value;
				SetObjectText();
			}
		}

		public string DefaultText
		{
			get
			{
				return NewString(m_defaultText);
			}
			set
			{
				m_defaultText = NewString(value);
			}
		}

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
				// Forces a relayout, because adding or clearing the caption changes where the list
				// box starts.
				OnSizeChanged( EventArgs.Empty );
			}
		}
		#endregion


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		protected void SetObjectText()
		{
			// Clearing first keeps an earlier object's lines from remaining when the new object is
			// null.
			lbxText.Items.Clear();
			if( m_object != null )
			{
				string dump = Common.Util.LoggingHelper.Dump( m_object );
				ListBoxHelper.SetItemsFromLinesIn( lbxText, dump );
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();	
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			if( btnClose == null ) return; // FormBase sizes the form before this one's controls exist

			const int spacing = 5;
			// With the 23-pixel default Button height, integer division gives a vertical gap of
			// 11; the constant spacing of 5 sets the left and right margins.
			int halfSpacing = btnClose.Height / 2;

			//	This is the x value for most allignments
			int mainLoc = spacing;
			{
				//	Positions are in client area
				int width = ClientRectangle.Width;

				//	Calc extent for detail controls on right
				int mainRight = width-spacing;
			
				//	Container client height
				int maxHeight = this.ClientRectangle.Height;

				//	Now start at the top
				int y = halfSpacing;

				// An empty caption is hidden and takes no row, so the list box starts at y =
				// halfSpacing.
				if( !EmptyObject(lblCaption.Text) )
				{
					lblCaption.Top = y;
					y += lblCaption.Height + halfSpacing;

					lblCaption.Left = mainLoc;
					lblCaption.Width = mainRight - mainLoc;
					lblCaption.Visible = true;
				}
				else
				{
					lblCaption.Visible = false;
				}

				//	Compute button position
				int lower = maxHeight - halfSpacing;
				// Example with the 576x429 client area and the default 75x23 button: lower = 418,
				// upper = 395, and left = (576 - 75) / 2 = 250.
				int upper = lower - btnClose.Height;
				btnClose.Top = upper;
				int left = (width - btnClose.Width) / 2;
				btnClose.Left = left;

				lbxText.Top = y;
				lbxText.Left = mainLoc;
				lbxText.Width = mainRight - mainLoc;
				// The list box fills the space down to one gap above the button: with a 23-pixel
				// caption, y = 11 + 23 + 11 = 45, so height = 395 - 11 - 45 = 339 and width = 566.
				lbxText.Height = upper - halfSpacing - y;
			}

		}
	}
}

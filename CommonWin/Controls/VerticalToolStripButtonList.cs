/*
 * Shows a column of buttons, each hosted alone in its own ToolStrip and stacked from the top,
 * built from an array of VerticalToolStripButtonDescription. Setting Buttons throws away every
 * strip and rebuilds them in order, collecting the created buttons in m_actualButtons. It then
 * sets the control's height to the buttons' total height, or hides the control when no buttons
 * were made. Add, Insert, Remove, checking and tag lookups are passed to
 * ToolStripButtonListHelper, after which this class raises its own events through private delegate
 * fields. On each resize, every button is set to the client width minus one.
 */
using System;
using System.Drawing;

namespace CommonWin.Controls
{
	public class VerticalToolStripButtonList : System.Windows.Forms.UserControl, IToolStripButtonList
	{
		System.ComponentModel.IContainer components;
		/// <summary>
		/// These back the custom event accessors below; the class invokes them directly after a
		/// null check.
		/// </summary>
		ButtonClickedEventHandler m_postButtonClickedHandler;
		ButtonAddedEventHandler m_postButtonAddedHandler;
		ButtonRemovedEventHandler m_postButtonRemovedHandler;
		EventHandler m_postButtonCheckChangedHandler;

		System.Windows.Forms.ToolStripRenderer m_renderer		 = new VerticalToolStripButtonListToolStripRenderer();
		VerticalToolStripButtonDescription[] m_buttons			 = null;
		System.Windows.Forms.ToolStripGripStyle m_gripStyle		 = System.Windows.Forms.ToolStripGripStyle.Hidden;
		/// <summary>
		/// Holds buttons only for non-null descriptors, in creation order. When m_buttons has null
		/// entries, its indexes no longer line up with the descriptor array.
		/// </summary>
		System.Windows.Forms.ToolStripButton[] m_actualButtons	 = null;
		System.Windows.Forms.ImageList m_imageList				 = null;

		#region ctor, dtor
		/// <summary>
		/// Calling SetButtonsIntoControl with no descriptors leaves the control empty and hidden
		/// until Buttons is set.
		/// </summary>
		public VerticalToolStripButtonList() 
		{
			SetDefaultPropertyValues();

			InitializeComponent();

			SetButtonsIntoControl();
		}

		public VerticalToolStripButtonList(VerticalToolStripButtonDescription[] buttons) 
		{
			SetDefaultPropertyValues();

			InitializeComponent();

			Buttons = buttons;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (null != components)
					components.Dispose();				
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VerticalToolStripButtonList";

			this.VisibleChanged				+= new System.EventHandler(this.OnVisibilityChanged);
			this.Resize						+= new System.EventHandler(this.OnResize);

			this.ResumeLayout(false);

		}
		#endregion

		#region Public events
		public delegate void ButtonClickedEventHandler(object sender, ToolStripButtonListEventArgs e);
		public event ButtonClickedEventHandler ButtonClicked
		{
			add { m_postButtonClickedHandler		+= value; }
			remove { m_postButtonClickedHandler		-= value; }
		}

		public delegate void ButtonAddedEventHandler(object sender, ToolStripButtonListEventArgs e);
		public event ButtonAddedEventHandler     ButtonAdded
		{
			add { m_postButtonAddedHandler			+= value; }
			remove { m_postButtonAddedHandler		-= value; }
		}

		public delegate void ButtonRemovedEventHandler(object sender, ToolStripButtonListEventArgs e);
		public event ButtonRemovedEventHandler   ButtonRemoved
		{
			add { m_postButtonRemovedHandler		+= value; }
			remove { m_postButtonRemovedHandler		-= value; }
		}

		public event EventHandler                ButtonCheckChanged
		{
			add { m_postButtonCheckChangedHandler	+= value; }
			remove { m_postButtonCheckChangedHandler-= value; }
		}
		#endregion

		#region Control properties
		/// <summary>
		/// Each assignment rebuilds every strip. Changing elements of the current array in place
		/// has no effect until the array is assigned again. Null or an empty array hides the
		/// control.
		/// </summary>
		public VerticalToolStripButtonDescription[] Buttons
		{
			set
			{
				m_buttons		  = value;
				SetButtonsIntoControl();
			}
			get { return m_buttons; }
		}

		/// <summary>
		/// Renderer, GripStyle and Images are read only when strips are built, so a change reaches
		/// existing buttons only after Buttons is assigned again.
		/// </summary>
		public System.Windows.Forms.ToolStripRenderer Renderer
		{
			get { return m_renderer; }
			set { m_renderer = value; }
		}

		public System.Windows.Forms.ToolStripGripStyle GripStyle
		{
			set { m_gripStyle = value; }
			get { return m_gripStyle; }
		}

		public System.Windows.Forms.ImageList Images
		{
			set { m_imageList = value; }
			get { return m_imageList; }
		}
		#endregion

		#region Button/button region manipulation methods
		protected virtual void SetDefaultPropertyValues()
		{
			this.Dock			  = System.Windows.Forms.DockStyle.Top;
			this.Renderer		  = m_renderer;
		}

		protected virtual void SetButtonsIntoControl()
		{
			// Both resets are needed because CreateVerticalButtonFrom appends to m_actualButtons;
			// without them, a rebuild would keep the old buttons.
			this.Controls.Clear();
			m_actualButtons = null;

			if (null != m_buttons)
			{
				// Put the buttons on the control
				int nextY		= 0;
				for (int i = 0, endi = m_buttons.Length; i < endi; ++i)
				{
					VerticalToolStripButtonDescription desc = m_buttons[i];
					Common.Logging.Logs.Dbg.Log(desc, this, "SetButtonsIntoControl", "No button at " + i);
					if (null != desc)
					{
						// nextY is passed by reference, so each strip starts where the previous
						// one ended, and the callee moves it down by the strip's height.
						System.Windows.Forms.Control b = CreateVerticalButtonFrom(desc, i, ref nextY);
						this.Controls.Add(b);
						b.Show();
					}
				}
			}	// end if (null != buttons)

			ResizeButtonListToFitButtons();
		}

		/// <summary>
		/// Adds the gap between the buttons' total height and the client height to Height, so the
		/// border is kept. With buttons of 25, 25 and 30, and a client height of 60 inside a height
		/// of 64, the gap is 20 and Height becomes 84.
		/// </summary>
		public void ResizeButtonListToFitButtons()
		{
			int totalHeight = 0;
			if (null != m_actualButtons)
			{
				foreach (System.Windows.Forms.ToolStripButton tsb in m_actualButtons)
				{
					totalHeight		+= tsb.Height;
				}

				int originalHeight	 = this.ClientRectangle.Height;
				int newHeight		 = totalHeight - originalHeight;
				this.Height		+= newHeight;
				this.Visible		 = true;
			}
			else
			{
				this.Visible		 = false;
			}
		}

		/// <summary>
		/// Builds one fixed-size, non-overflowing ToolStrip holding a single
		/// ImageClickToolStripButton. It records the button on the descriptor and in
		/// m_actualButtons, then moves nextY down. With a null descriptor it returns an empty strip
		/// and leaves nextY unchanged.
		/// </summary>
		protected virtual System.Windows.Forms.Control CreateVerticalButtonFrom(VerticalToolStripButtonDescription descriptor, int index, ref int nextY)
		{
			System.Windows.Forms.ToolStrip ts = new System.Windows.Forms.ToolStrip();
			Common.Logging.Logs.Dbg.Log(descriptor, this, "CreateVerticalButtonFrom", "No button descriptor provided");
			if (null != descriptor)
			{

				//
				// Set display style
				//
				ts.GripStyle				= m_gripStyle;
				ts.Renderer					= m_renderer;
				ts.AutoSize					= false;
				ts.Stretch					= true;
				ts.CanOverflow				= false;

				//
				// Display position & size
				//
				ts.Width					 = this.Width;
				ts.Top						 = nextY;
				ts.Left						 = this.Left;
				ts.Anchor					 = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

				System.Windows.Forms.ToolStripButton theButton = new CommonWin.Controls.Standard.ImageClickToolStripButton();
				ts.Items.Add(theButton);
				theButton.Text				 = descriptor.Text;
				theButton.DisplayStyle		 = descriptor.DisplayStyle;
				theButton.AutoSize			 = false;
				theButton.Size				 = ts.Size;
				// The button is one pixel narrower than its strip, and OnResize keeps the same
				// one-pixel inset.
				theButton.Width				-= 1;
				theButton.ImageAlign		 = ContentAlignment.MiddleLeft;
				theButton.TextAlign			 = ContentAlignment.MiddleLeft;
				// The image click is turned on only for closable descriptors, and OnImageClicked
				// handles it.
				if (theButton is CommonWin.Controls.Standard.ImageClickToolStripButton)
					((CommonWin.Controls.Standard.ImageClickToolStripButton)theButton).ImageClickEnabled = descriptor.Closable;

				theButton.Image				 = descriptor.ButtonImage;
				theButton.ForeColor			 = SystemColors.WindowText;
				theButton.BackColor			 = System.Drawing.SystemColors.Control;

				((CommonWin.Controls.Standard.ImageClickToolStripButton)theButton).ImageKey	 = descriptor.ImageKey;
				// A descriptor's own image wins. The image list is used, by key, only when there
				// is no image, a list is set and the key is not empty.
				if ((null == theButton.Image) && (null != m_imageList) && (!Common.Util.HelperClassBase.EmptyObject(descriptor.ImageKey)))
				{
					theButton.Image			 = m_imageList.Images[descriptor.ImageKey];
				}

				theButton.Tag				 = descriptor.Tag;
				theButton.Anchor			 = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
				theButton.Checked			 = descriptor.Checked;
				theButton.Click				+= new System.EventHandler(this.OnButtonClicked);

				if (theButton is Standard.ImageClickToolStripButton)
					((Standard.ImageClickToolStripButton)theButton).ImageClick += new CommonWin.Controls.Standard.ImageClickToolStripButton.ImageClickEventHandler(this.OnImageClicked);

				// A negative ButtonHeight keeps the strip's default height; zero or more overrides
				// the height of both the strip and the button.
				if (descriptor.ButtonHeight >= 0)
				{
					ts.Height = descriptor.ButtonHeight;
					theButton.Height = ts.Height;
				}

				descriptor.SetActualButton(theButton);
				m_actualButtons				= (System.Windows.Forms.ToolStripButton[]) Common.Util.ArrayHelper.Append(m_actualButtons, theButton, typeof(System.Windows.Forms.ToolStripButton)); 
				nextY						+= ts.Height;
			}

			return ts;
		}
		#endregion

		#region Add/Remove
		public virtual void Add(VerticalToolStripButtonDescription button)
		{
			Common.Logging.Logs.Dbg.Log(button, this, "Add", "No button provided");
			if (null != button)
			{
				CommonWin.Util.ToolStripButtonListHelper.AddButton(this, button);

				// The event carries the button the descriptor holds after the helper has run.
				if (null != m_postButtonAddedHandler)
					m_postButtonAddedHandler(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}			
		}
		
		public virtual void Insert(VerticalToolStripButtonDescription button, int index)
		{
			Common.Logging.Logs.Dbg.Log(button, this, "Add", "No button provided");
			if (null != button)
			{
				CommonWin.Util.ToolStripButtonListHelper.InsertButton(this, button, index);

				if (null != m_postButtonAddedHandler)
					m_postButtonAddedHandler(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}			
		}
		
		public virtual void Remove(VerticalToolStripButtonDescription button)
		{
			Common.Logging.Logs.Dbg.Log(button, this, "Remove", "No button specified");
			if (null != button)
			{
				CommonWin.Util.ToolStripButtonListHelper.RemoveButton(this, button);

				if (null != m_postButtonRemovedHandler)
					m_postButtonRemovedHandler(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}
		}

		/// <summary>
		/// Assigning null rebuilds an empty, hidden list; no ButtonRemoved events are raised.
		/// </summary>
		public virtual void Clear()
		{
			Buttons		  = null;
		}
		#endregion

		#region Helpers
		public virtual void SetSelectionByTagValue(object tagValue)
		{
			CommonWin.Util.ToolStripButtonListHelper.MarkButtonWithTagValueAsChecked(this, tagValue);
		}

		public virtual void UnCheckAllButtons()
		{
			CommonWin.Util.ToolStripButtonListHelper.UnCheckAllButtons(this);
		}
		#endregion

		#region Events
		private void OnResize(object sender, EventArgs e)
		{
			if (null != m_actualButtons)
			{
				// Client width minus one matches the inset set at creation; the strips themselves
				// widen with the control through their Left and Right anchors.
				int theWidth 		 = this.ClientRectangle.Width - 1;
				for (int j = 0; j < m_actualButtons.Length; ++j)
				{
					m_actualButtons[j].Width = theWidth;
				}

				Common.Logging.Logs.Trc.Log(CommonWin.Definitions.WinTrcDefinitions.TRC_BUTTONLIST_BUTTON_SIZE_CHANGES, this, "OnResize", 
										this.Name + " new button widths: " + theWidth);
			}
		}

		private void OnVisibilityChanged(object sender, EventArgs e)
		{
			Common.Logging.Logs.Trc.Log(CommonWin.Definitions.WinTrcDefinitions.TRC_BUTTONLIST_VISIBILITY_CHANGED, this, "OnVisibilityChanged", 
										this.Name + ".Visible = " + this.Visible);
		}

		protected virtual void OnImageClicked(object sender, Standard.ImageClickEventArgs e)
		{
			CommonWin.Util.ToolStripButtonListHelper.CloseOnImageClicked(this, (CommonWin.Controls.Standard.ImageClickToolStripButton)sender, e);
		}

		public virtual void Remove(Standard.ImageClickToolStripButton btn)
		{
			CommonWin.Util.ToolStripButtonListHelper.RemoveButton(this, btn);
		}

		/// <summary>
		/// The clicked button is checked, then ButtonClicked is raised with the button as sender,
		/// and only then does MarkButtonAsChecked run. Handlers therefore see the state before the
		/// helper's update.
		/// </summary>
		protected virtual void OnButtonClicked(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolStripButton tsb = (System.Windows.Forms.ToolStripButton) sender;
			tsb.Checked						 = true;

			if (null != m_postButtonClickedHandler)
				m_postButtonClickedHandler(sender, new ToolStripButtonListEventArgs(this, tsb, e));

			CommonWin.Util.ToolStripButtonListHelper.MarkButtonAsChecked(this, tsb);
		}
		#endregion

		#region IToolStripButtonList
		public ToolStripButtonDescriptionBase[] GetButtonDescriptors()
		{
			return Buttons;
		}
		public void SetButtonDescriptors(ToolStripButtonDescriptionBase[] descriptors)
		{
			// The array must really be a VerticalToolStripButtonDescription array, or the cast
			// throws InvalidCastException.
			Buttons			 = (VerticalToolStripButtonDescription[]) descriptors;
		}
		public ToolStripButtonDescriptionBase GetCheckedDescriptor()
		{
			return CommonWin.Util.ToolStripButtonListHelper.GetCheckedDescriptor(this);
		}
		public ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType(Type typeToLookFor)
		{
			return CommonWin.Util.ToolStripButtonListHelper.GetDescriptorsWithTagsOfType(this, typeToLookFor);
		}
		public object[] GetTagValuesOfType(Type typeToLookFor)
		{
			return CommonWin.Util.ToolStripButtonListHelper.GetTagValuesOfType(this, typeToLookFor);
		}

		/// <summary>
		/// Lets code outside the event raise ButtonCheckChanged, with this list as sender and empty
		/// arguments.
		/// </summary>
		public void GenerateButtonCheckChangedEvent()
		{
			if (null != this.m_postButtonCheckChangedHandler)
				this.m_postButtonCheckChangedHandler(this, new EventArgs());
		}
		#endregion
	}
}

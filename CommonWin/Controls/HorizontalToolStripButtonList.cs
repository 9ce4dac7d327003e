using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.Logging;
using CommonWin.Controls.Standard;
using CommonWin.Definitions;
using CommonWin.Util;
using Common.Util;

namespace CommonWin.Controls {

/// <summary>
/// A control that displays a panel with buttons that can open views.
/// </summary>
public class HorizontalToolStripButtonList : System.Windows.Forms.ToolStrip, IToolStripButtonList
{
	public delegate void ButtonClickedEventHandler(object sender, ToolStripButtonListEventArgs e);
	public delegate void ButtonAddedEventHandler(object sender, ToolStripButtonListEventArgs e);
	public delegate void ButtonRemovedEventHandler(object sender, ToolStripButtonListEventArgs e);

	public event ButtonClickedEventHandler   ButtonClicked;
	public event ButtonAddedEventHandler     ButtonAdded;
	public event ButtonRemovedEventHandler   ButtonRemoved;
	public event System.EventHandler         ButtonCheckChanged;

	private HorizontalToolStripButtonDescription[] m_buttons = null;
	private ToolStripButton[]                      m_actualButtons = null;
	private System.ComponentModel.IContainer       components;

	/// <summary>
	/// m_buttons is still null here, so SetButtonsIntoControl leaves the strip hidden until buttons
	/// are assigned.
	/// </summary>
	public HorizontalToolStripButtonList()
	{
		SetDefaultPropertyValues();
		InitializeComponent();
		SetButtonsIntoControl();
	}

	public HorizontalToolStripButtonList(HorizontalToolStripButtonDescription[] buttons)
	{
		SetDefaultPropertyValues();
		InitializeComponent();
		// This must come after InitializeComponent. The resize done while setting the buttons only
		// reaches OnResize once the Resize handler is attached there.
		Buttons = buttons;
	}

	protected virtual void SetDefaultPropertyValues()
	{
		Dock = System.Windows.Forms.DockStyle.Top;
		Renderer = new HorizontalToolStripButtonListToolStripRenderer();
		GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		AllowItemReorder = true;
	}

	public HorizontalToolStripButtonDescription[] Buttons { get {return m_buttons;} set {
		m_buttons = value;
		SetButtonsIntoControl();
		} }

	/// <summary>
	/// Rebuilds everything from m_buttons. m_actualButtons must be reset first because
	/// CreateHorizontalButtonFrom appends to it, and a rebuild would otherwise keep stale entries.
	/// Null entries are logged and skipped. If every entry is null, or m_buttons is null,
	/// m_actualButtons stays null and the strip is hidden.
	/// </summary>
	protected virtual void SetButtonsIntoControl()
	{
		Items.Clear();
		m_actualButtons = null;
		if (m_buttons != null) {
			int nextX = 0;
			for (int index = 0, numberOfButtons = m_buttons.Length; index < numberOfButtons; index++) {
				HorizontalToolStripButtonDescription currentButton = m_buttons[index];
				Logs.Dbg.Log(currentButton, this, "SetButtonsIntoControl", "No button at " + index);
				if (currentButton != null) {

					ToolStripButton newButton = CreateHorizontalButtonFrom(currentButton, index, ref nextX);

					Items.Add(newButton);
				}
			}
		}
		ResizeButtonListToFitButtons();
	}


	public void ResizeButtonListToFitButtons()
	{
		// 1. compute the maximum height of the buttons
		int maxButtonHeight = 0;
		if (m_actualButtons != null) {
			foreach (ToolStripButton btn in m_actualButtons) {
				if (btn.Height > maxButtonHeight) {
					maxButtonHeight = btn.Height;
				}
			}

			// 2.0. compute the difference in height as delta
			int delta = maxButtonHeight - ClientRectangle.Height;

			// 2.1. increase/decrease the height of the panel to fit the maximum height of all buttons
			Height = Height + delta;

			Visible = true;
		} else {
			Visible = false;
		}
	}

	/// <summary>
	/// A null descriptor yields an unconfigured button that is not recorded in m_actualButtons and
	/// leaves nextX unchanged.
	/// </summary>
	protected virtual ToolStripButton CreateHorizontalButtonFrom(HorizontalToolStripButtonDescription descriptor, int index, ref int nextX)
	{
		ImageClickToolStripButton newButton = new ImageClickToolStripButton();
		Logs.Dbg.Log(descriptor, this, "CreateHorizontalButtonFrom", "No button descriptor provided");
		if (descriptor != null) {

			newButton.AutoSize = true;
			newButton.Text = descriptor.Text;
			newButton.DisplayStyle = descriptor.DisplayStyle;
			newButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			newButton.Click += new System.EventHandler(this.OnButtonClicked);
			newButton.ForeColor = System.Drawing.SystemColors.WindowText;
			newButton.BackColor = System.Drawing.SystemColors.Control;
			newButton.Checked = descriptor.Checked;
			newButton.Font = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold);
			if (descriptor.Closable) {
				newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			}
			newButton.ImageKey = descriptor.ImageKey;
			newButton.Tag = descriptor.Tag;

			// to make the button look more like a tab-button we use a button with an image that can acts as a close-link
			// embedding an image in a standard button is not possible
			newButton.ImageClickEnabled = descriptor.Closable;
			newButton.Image = descriptor.ButtonImage;
			// These two assignments override the colours set earlier in this method.
			newButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			newButton.BackColor = System.Drawing.SystemColors.ActiveCaption;
			newButton.Padding = new System.Windows.Forms.Padding(5);

			newButton.ImageClick += new CommonWin.Controls.Standard.ImageClickToolStripButton.ImageClickEventHandler(this.OnImageClicked);

			// A negative ButtonWidth keeps AutoSize. Otherwise the width is fixed with 20 added,
			// so 80 becomes 100.
			if (descriptor.ButtonWidth >= 0) {
				newButton.AutoSize = false;
				newButton.Width = descriptor.ButtonWidth + 20;
			}

			// remember the actual button
			descriptor.SetActualButton(newButton);
			m_actualButtons = (ToolStripButton[])Common.Util.ArrayHelper.Append(m_actualButtons, newButton, typeof(ToolStripButton));

			nextX += newButton.Width;

		}
		return (newButton);
	}

	public virtual void Add(HorizontalToolStripButtonDescription button)
	{
		Logs.Dbg.Log(button, this, "Add", "No button provided");
		if (button != null) {
			ToolStripButtonListHelper.AddButton(this, button);

			if (ButtonAdded != null) {
				// The event is raised only after the helper has added the button, so
				// GetActualButton refers to the button it placed.
				ButtonAdded(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}
		}
	}

	public virtual void Remove(HorizontalToolStripButtonDescription button)
	{
		Logs.Dbg.Log(button, this, "Remove", "No button specified");
		if (button != null) {

			ToolStripButtonListHelper.RemoveButton(this, button);

			if (ButtonRemoved != null) {
				ButtonRemoved(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}
		}
	}

	public virtual void Insert(HorizontalToolStripButtonDescription button, int index)
	{
		Logs.Dbg.Log(button, this, "Add", "No button provided");
		if (button != null) {
			ToolStripButtonListHelper.InsertButton(this, button, index);

			if (ButtonAdded != null) {
				ButtonAdded(this, new ToolStripButtonListEventArgs(this, button.GetActualButton()));
			}
		}
	}

	public virtual void Clear()
	{
		// Removes all items and hides the strip.
		Buttons = null;
	}

	/// <summary>
	/// Set the check state of the buttons according to the given value. A single matching button is selected. All others are deselected.
	/// </summary>
	/// <param name="tagValue"></param>
	public virtual void SetSelectionByTagValue(object tagValue)
	{
		ToolStripButtonListHelper.MarkButtonWithTagValueAsChecked(this, tagValue);
	}

	private void OnResize(object sender, System.EventArgs e)
	{
		if (m_actualButtons != null) {

			// Keeps every button one pixel shorter than the client area. This runs after
			// ResizeButtonListToFitButtons changes Height.
			int newHeight = ClientRectangle.Height - 1;
			foreach (ToolStripButton btn in m_actualButtons) {
				btn.Height = newHeight;
			}
			Logs.Trc.Log(WinTrcDefinitions.TRC_BUTTONLIST_BUTTON_SIZE_CHANGES, this, "OnResize", this.Name + " new button heights: " + newHeight);
		}
	}

	private void OnVisibilityChanged(object sender, EventArgs e)
	{
		Logs.Trc.Log(WinTrcDefinitions.TRC_BUTTONLIST_VISIBILITY_CHANGED, this, "OnVisibilityChanged", this.Name + ".Visible = " + (this.Visible));
	}

	protected virtual void OnImageClicked(object sender, System.EventArgs e)
	{
		// perform default closing
		ToolStripButtonListHelper.CloseOnImageClicked(this, (ImageClickToolStripButton)sender, e);
	}

	public virtual void Remove(ImageClickToolStripButton btn)
	{
		ToolStripButtonListHelper.RemoveButton(this, btn);
	}

	protected virtual void OnButtonClicked(object sender, System.EventArgs e)
	{
		ToolStripButton btn = (ToolStripButton)sender;
		// The button is checked before listeners run, so they already see it checked. The helper
		// call comes after them.
		btn.Checked = true;
		if (ButtonClicked != null) {
			ButtonClicked(sender, new ToolStripButtonListEventArgs(this, btn, e));
		}
		ToolStripButtonListHelper.MarkButtonAsChecked(this, btn);
	}

	/// <summary>
	/// Return the list of the currently displayed buttons. This list can be manipulated by the caller.
	/// </summary>
	/// <returns>The list of descriptors of the currently visible buttons.</returns>
	public ToolStripButtonDescriptionBase[] GetButtonDescriptors()
	{
		// Returns the stored array itself. Changing its elements does not rebuild the strip until
		// Buttons is assigned again.
		return Buttons;
	}

	/// <summary>
	/// Set the list of displayed buttons. The list of buttons is provided by the given list.
	/// The given list of descriptors must be of type HorizontalToolStripButtonDescription
	/// </summary>
	/// <param name="descriptors">List of descriptors of the buttons to be displayed.</param>
	public void SetButtonDescriptors(ToolStripButtonDescriptionBase[] descriptors)
	{
		// Throws InvalidCastException unless the array was created as
		// HorizontalToolStripButtonDescription[]. A base-typed array holding only derived elements
		// still fails.
		Buttons = (HorizontalToolStripButtonDescription[])descriptors;
	}

	/// <summary>
	/// Mark all buttons as not checked
	/// </summary>
	public virtual void UnCheckAllButtons()
	{
		ToolStripButtonListHelper.UnCheckAllButtons(this);
	}

	/// <summary>
	/// Return the descriptor of the button with the checked flag set.
	/// </summary>
	/// <returns>The descriptor of the checked button. If no button is checked then null is returned.</returns>
	public ToolStripButtonDescriptionBase GetCheckedDescriptor()
	{
		return ToolStripButtonListHelper.GetCheckedDescriptor(this);
	}

	/// <summary>
	/// Return all descriptors with tags of a given type
	/// </summary>
	/// <param name="typeToLookFor">The type to look for. Descriptors with tags of subclasses of this type are included.</param>
	/// <returns>List of all matching descriptors. Empty list if none found</returns>
	public ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType(System.Type typeToLookFor)
	{
		return ToolStripButtonListHelper.GetDescriptorsWithTagsOfType(this, typeToLookFor);
	}

	/// <summary>
	/// Return all tag values from buttons with a tag value of a given type
	/// </summary>
	/// <param name="typeToLookFor">The type to look for. Tag values being of subclasses of this this type are included.</param>
	/// <returns>List of all matching tag values. Empty list if none found</returns>
	public object[] GetTagValuesOfType(System.Type typeToLookFor)
	{
		return ToolStripButtonListHelper.GetTagValuesOfType(this, typeToLookFor);
	}

	public void GenerateButtonCheckChangedEvent()
	{
		if (ButtonCheckChanged != null) {
			ButtonCheckChanged(this, new System.EventArgs());
		}
	}

	#region Dispose, InitializeComponent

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

	void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// ButtonList
		// 
		this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
		this.Resize += new System.EventHandler(this.OnResize);
		this.ResumeLayout(false);

	}
	#endregion
}
}

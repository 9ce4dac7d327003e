using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Util;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
  /// <summary>
  /// A child form which is based on tabs bothin horizontal direction which looks like what may be commonly referred to as
  /// a tabbed dialog.
  /// </summary>
  public class HorizontalTabbedChildMultiPaneForm : ChildMultiPaneFormBase, IToolStripButtonList
  {
    private IContainer components = null;
    private HorizontalToolStripButtonList tabs;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    #region Windows Form Designer generated code

    private void InitializeComponent ( )
    {
      this.tabs = new CommonWin.Controls.HorizontalToolStripButtonList();
      this.SuspendLayout();
      //
      // tabs
      //
      this.tabs.Buttons = null;
      this.tabs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tabs.Location = new System.Drawing.Point(0, 0);
      this.tabs.Name = "tabs";
      this.tabs.Size = new System.Drawing.Size(292, 25);
      this.tabs.TabIndex = 0;
      this.tabs.Text = "horizontalToolStripButtonList1";
      // ButtonClicked is wired here at construction, while ButtonCheckChanged is wired only in
      // OnLoad.
      this.tabs.ButtonClicked += new CommonWin.Controls.HorizontalToolStripButtonList.ButtonClickedEventHandler(this.OnButtonClicked);
      // 
      // HorizontalTabbedChildMultiPaneForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(292, 260);
      this.Controls.Add(this.tabs);
      this.Name = "HorizontalTabbedChildMultiPaneForm";
      this.Text = "TabbedChildMultiPaneFormBase";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Default constructor.
    /// </summary>
    public HorizontalTabbedChildMultiPaneForm ( )
      : base ( )
    {
      InitializeComponent ( );
    }


    /// <summary>
    /// Is the controller of the horizontal tabs.
    /// </summary>
    public HorizontalToolStripButtonList TabControl
    {
      get
      {
        // tabs is assigned only in InitializeComponent, so this is non-null once the constructor
        // has run.
        return tabs;
      }
    }

    protected override void OnLoad ( EventArgs e )
    {
      base.OnLoad ( e );

      HorizontalToolStripButtonList buttonList = TabControl;
      if ( buttonList != null )
      {
        // Hooked after base.OnLoad, so check changes raised before the form loads are not
        // forwarded through ButtonCheckChanged.
        buttonList.ButtonCheckChanged += this.OnButtonCheckChanged;
      }
    }

    /// <summary>
    /// Add a tab to the tab list.
    /// </summary>
    /// <param name="button">The tab to be added.</param>
    /// <exception cref="DevelopmentException">
    /// Precondition of button must be not null.
    /// Precondition of TabControl must be not null.
    /// </exception>
    public virtual void AddTab ( HorizontalToolStripButtonDescription button )
    {
      // A null button or a missing tab control makes this call do nothing beyond the debug log.
      Logs.Dbg.Log ( button, this, "AddTab", "No button provided" );
      if ( button != null )
      {
        Logs.Dbg.Log ( TabControl, this, "AddTab", "No tab control found" );
        if ( TabControl != null )
        {
          TabControl.Add ( button );
        }
      }
    }

    /// <summary>
    /// Remove a tab from the tab list.
    /// </summary>
    /// <param name="button">The tab to be removed.</param>
    /// <exception cref="DevelopmentException">
    /// Precondition of button must be not null.
    /// Precondition of TabControl must be not null.
    /// </exception>
    public virtual void RemoveTab ( HorizontalToolStripButtonDescription button )
    {
      // A null button or a missing tab control makes this call do nothing beyond the debug log.
      Logs.Dbg.Log ( button, this, "RemoveTab", "No button specified" );
      if ( button != null )
      {
        Logs.Dbg.Log ( TabControl, this, "RemoveTab", "No tab control found" );
        if ( TabControl != null )
        {
          TabControl.Remove ( button );
        }
      }
    }

    /// <summary>
    /// Clears the tab list.
    /// </summary>
    public virtual void ClearTabs ( )
    {
      if ( TabControl != null )
      {
        TabControl.Clear ( );
      }
    }

    /// <summary>
    /// Intercept the button click event to go to a target.
    /// </summary>
    /// <param name="sender">The button thas was clicked.</param>
    /// <param name="e">Event arguments.</param>
    private void OnButtonClicked ( object sender, ToolStripButtonListEventArgs e )
    {
      // The clicked button's Tag is passed unchanged as the navigation target; e.TheButton is
      // dereferenced without a null check.
      NavigateToTagItem ( e.TheButton.Tag );
    }

    #region IToolStripButton Interface

    /// <summary>
    /// Removes the specified tab.
    /// </summary>
    /// <param name="btn">The toolstrip (tab) to remove.</param>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public void Remove ( ImageClickToolStripButton btn )
    {
      // Each interface member delegates to the tab control through IToolStripButtonList and
      // returns null or does nothing if the control is missing.
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "Remove", "No button list found" );
      if ( buttonList != null )
      {
        buttonList.Remove ( btn );
      }
    }

    /// <summary>
    /// Returns all of the button descriptors.
    /// </summary>
    /// <returns>The button descriptors.</returns>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public ToolStripButtonDescriptionBase[] GetButtonDescriptors ( )
    {
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "GetButtonDescriptors", "No button list found" );
      if ( buttonList != null )
      {
        return buttonList.GetButtonDescriptors ( );
      }
      // Null, not an empty array, when there is no tab control, so callers must check for null.
      return null;
    }

    /// <summary>
    /// Sets all of the button descriptors.
    /// </summary>
    /// <param name="descriptors">The descriptors to load into the button list.</param>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public void SetButtonDescriptors ( ToolStripButtonDescriptionBase[] descriptors )
    {
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "SetButtonDescriptors", "No button list found" );
      if ( buttonList != null )
      {
        buttonList.SetButtonDescriptors (descriptors );
      }
    }

    /// <summary>
    /// Returns the descriptor of the button that is checked.
    /// </summary>
    /// <returns>A clone of the descriptor of the checked button, or null if none is checked.</returns>
    public ToolStripButtonDescriptionBase GetCheckedDescriptor ( )
    {
      // Stays null when there is no tab control or when no tab is checked.
      ToolStripButtonDescriptionBase descriptor = null;
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "GetButtonDescriptors", "No button list found" );
      if ( buttonList != null )
      {
        descriptor = buttonList.GetCheckedDescriptor ( );
      }
      return descriptor;
    }

    /// <summary>
    /// Returns the descriptors of all the tabs with a tag of the given type.
    /// </summary>
    /// <param name="typeToLookFor">The type of tag to look for.</param>
    /// <returns>The descriptors.</returns>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType ( Type typeToLookFor )
    {
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "GetDescriptorsWithTagsOfType", "No button list found" );
      if ( buttonList != null )
      {
        // The tag type filtering is done by the tab control; this only forwards typeToLookFor.
        return buttonList.GetDescriptorsWithTagsOfType ( typeToLookFor );
      }
      return null;
    }

    /// <summary>
    /// Returns the tag values of all the tabs with a tag of the given type.
    /// </summary>
    /// <param name="typeToLookFor">The type of tag to look for.</param>
    /// <returns>The tag values.</returns>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public object[] GetTagValuesOfType ( Type typeToLookFor )
    {
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "GetTagValuesOfType", "No button list found" );
      if ( buttonList != null )
      {
        return buttonList.GetTagValuesOfType ( typeToLookFor );
      }
      return null;
    }

    /// <summary>
    /// Generates the check changed event for all the buttons in the list.
    /// </summary>
    /// <exception cref="DevelopmentException">
    /// TabControl must not be null.
    /// </exception>
    public void GenerateButtonCheckChangedEvent ( )
    {
      IToolStripButtonList buttonList = TabControl;
      Logs.Dbg.Log ( buttonList, this, "GenerateButtonCheckChangedEvent", "No button list found" );
      if ( buttonList != null )
      {
        // The events raised here reach this form's subscribers only through OnButtonCheckChanged,
        // and so only after OnLoad has hooked it.
        buttonList.GenerateButtonCheckChangedEvent ( );
      }
    }

    /// <summary>
    /// The event that is generated whenever the value of a button check property is changed.
    /// </summary>
    public event EventHandler ButtonCheckChanged;

    private void OnButtonCheckChanged ( object sender, EventArgs e )
    {
      // Re-raised with this form as sender, so subscribers see the form rather than the inner
      // button list; with no subscribers it does nothing.
      if ( ButtonCheckChanged != null )
      {
        ButtonCheckChanged ( this, e );
      }
    }

    #endregion
  }
}

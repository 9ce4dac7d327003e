using System.ComponentModel;
using Common;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
  /// <summary>
  /// Initial implementation of a child multi-pane forms that does not use any style of tabs with the assumption that the calling form will
  /// control the navigation to other multi-pane child forms.
  /// </summary>
  public class BackgroundMultiPaneChildForm : ChildMultiPaneFormBase
  {
    private IContainer components = null;

    protected override void Dispose ( bool disposing )
    {
      // Designer components are disposed only on an explicit Dispose, not from the finalizer; the
      // base is disposed in both cases.
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    #region Windows Form Designer generated code

    private void InitializeComponent ( )
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "BackgroundMultiPaneChildForm";
    }

    #endregion

    /// <summary>
    /// Default constructor.
    /// </summary>
    public BackgroundMultiPaneChildForm ( )
      : base ( )
    {
      // Creates the container that Dispose releases; until this runs, components is null and
      // Dispose skips it.
      InitializeComponent ( );
    }
  }
}

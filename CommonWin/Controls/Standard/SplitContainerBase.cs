using System.ComponentModel;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
  /// <summary>
  /// The base class of all split containers.  This allow for the inclusion of
  /// Common objects and features.
  /// </summary>
  public class SplitContainerBase : SplitContainer, IControlBase, IVisualModeUser, IDumpInterface
  {
    private System.ComponentModel.IContainer components = null;
    private CommonWin.ColorSets.ColorSetType m_colorSetType = ColorSetType.Default;

    /// <summary>
    /// The mnemonic key of the control.
    /// </summary>
    private char m_shortCutKey = (char) 0;

    /// <summary>
    /// components is released only when disposing is true. base.Dispose runs in both cases and
    /// always last.
    /// </summary>
    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ( )
    {
      // Created here because the constructor calls InitializeComponent. Dispose releases whatever
      // this container holds.
      this.components = new System.ComponentModel.Container();
      // Scaling follows the font size, so splitter layout grows or shrinks with the font.
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SplitContainerBase ( )
      : base ( )
    {
      // Must run before anything touches components.
      InitializeComponent ( );
    }

    /// <summary>
    /// Initializes all the color mappings.
    /// </summary>
    protected override void OnCreateControl ( )
    {
      base.OnCreateControl ( );

      // Set the colors of the control
      ControlHelper.OnControlCreated ( this );
    }

    /// <summary>
    /// Processes the mnemonic; if the control key is pressed in conjunction with the shortcut
    /// key, then select the longest items in the label control to which it is attaching
    /// itself.
    /// </summary>
    /// <param name="charCode"></param>
    /// <returns></returns>
    protected override bool ProcessMnemonic ( char charCode )
    {
      // Passes the shortCutKey property, which returns m_shortCutKey. ControlHelper decides
      // whether the pressed character matches.
      return ControlHelper.ProcessMnemonic ( this, shortCutKey, charCode );
    }

    /// <summary>
    /// Returns the parent form.  The assumption is that for for containing controls (such as panels), that they
    /// are always assign the parent form automatically, and it is necessary to traverse up the hierarchy.
    /// </summary>
    /// <returns> NULL if not found (no form is valid if the control is being de-initialized).</returns>
    protected virtual Form GetParentForm ( )
    {
      return FormHelper.GetParentForm ( this );
    }

    /// <summary>
    /// Returns the parent form as a Common.Win.Forms.FormBase.  Note, it is possible because 
    /// of user-error that this method is called from a form which is not Common compliant.  
    /// Use this method sparingly.
    /// </summary>
    protected virtual FormBase GetParentFormBase ( )
    {
      // Can return null, per the summary above. The result goes unchecked into
      // ControlHelper.OnVisualModeOfParentChanged.
      return FormHelper.GetParentFormBase ( this );
    }

    /// <summary>
    /// Dumps the value of the current instance.
    /// </summary>
    /// <returns>
    /// </returns>
    public virtual string Dump ( )
    {
      // Fresh Indentation and empty prefix make this the top-level dump.
      return Dump ( new Indentation ( ), "" );
    }

    /// <summary>
    /// Dumps the value of the current instance with the given indentation.
    /// </summary>
    /// <param name="indenter"> The indenter, which automatically control the indentation of sub-items.</param>
    /// <param name="prefix"> The prefix to use for this item.</param>
    /// <returns>A string representation of the instance.</returns>
    public virtual string Dump ( Indentation indenter, string prefix )
    {
      string s = LoggingHelper.BasicDumpWithName ( indenter, this, prefix ) + System.Environment.NewLine;
      // The indent covers only the Visible line. UnIndent returns the shared indenter to the
      // caller's level.
      indenter.Indent ( );
      s += LoggingHelper.Dump ( indenter, this.Visible, "Visible" );
      indenter.UnIndent ( );
      return s;
    }

    #region IVisualModeUser Implementation

    /// <summary>
    /// Called when the parent form's visual mode has been updated.  This is overloaded for buttons, labels, 
    /// and checkbox controls, which have a many-to-many relationship between VisualMode enumeration settings,
    /// and visual states.
    /// </summary>
    public void OnVisualModeOfParentChanged ( )
    {
      ControlHelper.OnVisualModeOfParentChanged ( GetParentFormBase ( ), this );
    }

    #endregion

    #region Properties

    /// <summary>
    /// Value of mnemonic
    /// </summary>
    [Category ( "Extended Properties" )]
    public char shortCutKey
    {
      get
      {
        return this.m_shortCutKey;
      }
      set
      {
        this.m_shortCutKey = value;
      }
    }

    /// <summary>
    /// The name of the control.
    /// </summary>
    public string GetName ( )
    {
      return this.Name;
    }

    /// <summary>
    /// The visual mode of the control.
    /// </summary>
    public void SetVisualMode ( VisualMode mode )
    {
      // VIEW and EDIT leave this container in the same state, visible and enabled. Disabling a
      // container also disables every control inside both panels. Keeping it enabled lets each
      // child's own Enabled state decide.
      switch ( mode )
      {
        case VisualMode.VIEW:
          this.Visible = true;
          this.Enabled = true;
          break;
        case VisualMode.INVISIBLE:
          this.Visible = false;
          this.Enabled = false;
          break;
        case VisualMode.EDIT:
          this.Visible = true;
          this.Enabled = true;
          break;
        // An unknown mode is only logged. Visible and Enabled keep their previous values.
        default:
          Logs.Dbg.Log ( this, "SetVisualMode", "Unknown visual mode: " + mode.ToString ( ) );
          break;
      }
    }

    #endregion

    public void SetName ( string name )
    {
      this.Name = name;
    }

    /// <summary>
    /// Get/Sets the color set type to use for this color mapping.
    /// </summary>
    public CommonWin.ColorSets.ColorSetType ColorSetType
    {
      get
      {
        return this.m_colorSetType;
      }
      set
      {
        // The field is stored before colours are reapplied, so the helper sees the new value
        // through ColorSetType or GetColorSetType.
        this.m_colorSetType = value;
        ControlHelper.SetControlColors ( this );
      }
    }


    /// <summary>
    /// Gets the color set type for this control.
    /// </summary>
    public ColorSetType GetColorSetType ( )
    {
      return this.m_colorSetType;
    }
  }
}

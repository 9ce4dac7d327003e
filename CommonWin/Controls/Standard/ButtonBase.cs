using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Common.Exceptions;
using CommonWin.Util;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;

namespace CommonWin.Controls.Standard
{
/// <summary>
/// 
/// Special button.
/// </summary>
public class ButtonBase : System.Windows.Forms.Button, IControlBase, IVisualModeUser, IDumpInterface
{
	private char m_shortCutKey;

	/// <summary>
	/// Stays Default until ColorSetType is set; the setter reapplies the colors at once.
	/// </summary>
	private CommonWin.ColorSets.ColorSetType m_colorSetType = ColorSets.ColorSetType.Default;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ButtonBase()
		: base()
	{
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // Runs after the base, so the shared setup sees a created control.
        ControlHelper.OnControlCreated(this);
    }

    /// <summary>
    /// Use the uppercase version of the key char as accelerator key. This is used to work with Hungarian Notation.
    /// </summary>
    /// <param name="charCode"></param>
    /// <returns></returns>
    protected override bool ProcessMnemonic(char charCode)
    {
        // Matching uses shortCutKey, which is the null character until it is set, instead of an
        // ampersand in Text.
        return ControlHelper.ProcessMnemonic(this, shortCutKey, charCode);
    }

    /// <summary>
    /// Get the parent form of this Control.
    /// If the control is not yet clipped onto a form <code>null</code> is returned.
    /// </summary>
    /// <returns>The parent form of this control or <code>null</code> if not yet on a form.</returns>
    protected virtual System.Windows.Forms.Form GetParentForm()
    {
        return FormHelper.GetParentForm(this);
    }

    /// <summary>
    /// Get the parent as CommonWin.Forms.FormBase. 
    /// </summary>
    /// <returns>
    /// The parent form of this control as CommonWin.Forms.FormBase ot <code>null</code>.
    /// <code>null</code> is returned if this control is not yet clipped onto a form or 
    /// if the parent form is not derived from CommonWin.Forms.FormBase.
    /// </returns>
    protected virtual CommonWin.Forms.FormBase GetParentFormBase()
    {
        return FormHelper.GetParentFormBase(this);
    }

    /// <summary>
    /// Return the control's contents as string. For debugging purposes.
    /// </summary>
    /// <returns>The control's contents in a readable string format.</returns>
    public virtual string Dump()
    {
        // Starts at a fresh indentation with no prefix.
        return Dump(new Indentation(), "");
    }
    /// <summary>
    /// Return the control's contents as string. For debugging purposes.
    /// </summary>
    /// <returns>The control's contents in a readable string format.</returns>
    public virtual string Dump(Indentation indenter, string prefix)
    {
	    string msg = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + System.Environment.NewLine ;
	    // Indent and UnIndent must stay paired, because the indenter is shared with the caller's
	    // dump.
	    indenter.Indent();
	    msg += LoggingHelper.Dump(indenter, Visible, "Visible");
	    indenter.UnIndent();

	    return (msg);
    }

	#region IVisualModeUser support

	/// <summary>
	/// The visual mode of the parent form has been changed. This method
	/// is called from the parent form to give the contained control the chance to adapt its display.
	/// </summary>
	public void OnVisualModeOfParentChanged()
	{
        // The parent is null while the button is not on a FormBase; it is passed on as is.
        ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
	}

	public string GetName()
	{
		return Name;
	}

	public void SetVisualMode(VisualMode mode)
	{
		// EDIT shows and enables, VIEW shows but disables, and INVISIBLE hides and disables. Any
		// other value is logged and leaves the state unchanged.
		switch (mode) {
			case VisualMode.EDIT: {
				this.Visible = true;
				this.Enabled = true;
				break;
			}
			case VisualMode.INVISIBLE: {
				this.Visible = false;
				this.Enabled = false;
				break;
			}
			case VisualMode.VIEW: {
				this.Visible = true;
				this.Enabled = false;
				break;
			}
			default: {
				Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
				break;
			}
		}
	}

	#endregion

	/// <summary>_
	/// The key after the the ALT key that is used for a quick accelerator key in Hungarian Notation.
	/// </summary>
	[Category("Extended Properties")]
	public char shortCutKey
	{
		get { return m_shortCutKey; }
		set { m_shortCutKey = value; }
	}

	public void SetName(string name)
	{
		Name = name;
	}


	public CommonWin.ColorSets.ColorSetType ColorSetType
	{
	    get
        {
            return m_colorSetType;
        }
	    set
	    {
            m_colorSetType = value;
            // The colors are reapplied on every set, even when the value is unchanged.
            ControlHelper.SetControlColors(this);
	    }
    }

	public CommonWin.ColorSets.ColorSetType GetColorSetType()
	{
        return ColorSetType;
	}

}
}

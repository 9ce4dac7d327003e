/*
 * A GroupBox that hands control creation, mnemonic handling, parent-form lookup and color
 * application to ControlHelper and FormHelper, and maps a VisualMode onto its Visible and Enabled
 * flags. The shortcut key and color set type are kept in fields, and the color set type is stored
 * before SetControlColors is called on the control. Dump writes the control's basic details and
 * then its Visible flag one indentation level deeper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonWin.Util;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// Summary description for GroupBoxBase.
	/// </summary>
	public class GroupBoxBase : System.Windows.Forms.GroupBox, IControlBase, Common.Util.IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// Key handed to ControlHelper.ProcessMnemonic; it is the default char until shortCutKey is
		/// set.
		/// </summary>
		private char					m_shortCutKey;
		/// <summary>
		/// Starts as Default and changes only through ColorSetType, which reapplies the colors each
		/// time.
		/// </summary>
		private CommonWin.ColorSets.ColorSetType m_colorSetType= CommonWin.ColorSets.ColorSetType.Default;

		#region Construction, initialization, etc.
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Runs after the base creation step, passing the whole control to the shared helper.
			CommonWin.Util.ControlHelper.OnControlCreated(this);
		}

		/// <summary>
		/// Processes a mnemonic char.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		protected override bool ProcessMnemonic(char charCode)
		{
			// The helper's result decides whether the mnemonic counts as handled; both the stored
			// shortcut key and the typed character are passed to it.
			return CommonWin.Util.ControlHelper.ProcessMnemonic(this, m_shortCutKey, charCode);
		}


		#endregion

		#region Form getting
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm(this);
		}

		protected virtual CommonWin.Forms.FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}

		#endregion

		#region Dumping
		public virtual string Dump()
		{
			return Dump(new Common.BaseClasses.Indentation(), "");
		}

		public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string		strText;

			strText		= LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;

			// Indent is paired with the UnIndent below, so the shared indenter is back at the
			// caller's depth when Dump returns.
			indenter.Indent();

			strText		+= LoggingHelper.Dump(indenter, this.Visible, "Visible");
			indenter.UnIndent();

			return strText;
		}
		#endregion


		#region IVisualModeUser Members

		public void OnVisualModeOfParentChanged()
		{
			ControlHelper.OnVisualModeOfParentChanged(this.GetParentFormBase(), this);
		}
		#endregion

		#region IControlBase Members

		/// <summary>
		/// Implementation of the IControlBase.GetName method. Returns the name of the control.
		/// </summary>
		/// <returns>The name of the control.</returns>
		public string GetName()
		{
			return this.Name;
		}

		#endregion

		#region IControlBase Members

		public void SetVisualMode(Common.Util.VisualMode mode)
		{
			Common.Util.VisualMode vm	= mode;

			// EDIT shows and enables, VIEW shows but disables, INVISIBLE hides and disables; any
			// other value is only logged and leaves Visible and Enabled as they were.
			switch (vm)
			{
				case Common.Util.VisualMode.EDIT :
					this.Visible		= true;
					this.Enabled		= true;
					break;

				case Common.Util.VisualMode.INVISIBLE :
					this.Visible		= false;
					this.Enabled		= false;
					break;

				case Common.Util.VisualMode.VIEW :
					this.Visible		= true;
					this.Enabled		= false;
					break;

				default :
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
					break;
			}
		}

		#endregion

		#region IControlBase Members

        [System.ComponentModel.Category("Extended Properties")]
		public char		shortCutKey
		{
			get { return m_shortCutKey; }
			set { m_shortCutKey = value; }
		}

		public void SetName(string name)
		{
			this.Name	= name;
		}


		public CommonWin.ColorSets.ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			set
			{
				// The field is assigned before SetControlColors runs, so the colors are applied
				// with the new type.
				m_colorSetType	= value;

				CommonWin.Util.ControlHelper.SetControlColors(this);
			}
		}

		public CommonWin.ColorSets.ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}


		#endregion
	}
}

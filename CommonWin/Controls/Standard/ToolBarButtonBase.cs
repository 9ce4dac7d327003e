/*
 * Wraps the sealed toolbar button so it can take part in the shared control framework: it
 * registers itself on creation, answers visual-mode changes, reports a name and dumps its state,
 * and holds a color set type. SetVisualMode maps each of the three modes to a Visible/Enabled
 * pair, and changing ColorSetType reapplies colors straight away through ControlHelper.
 */
using System;
using System.Windows.Forms;
using CommonWin.Util;
using CommonWin.Forms;

using Common.Util;
using Common.Logging;
using Common.BaseClasses;

using CommonWin.ColorSets;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// ToolBarButtonBase is really just a stub for toolbar names. It's needed because ToolBarButton is sealed
	/// and cannot be sub-classed.
	/// </summary>
	public class ToolBarButtonBase : ToolBarButton, IControlBase
	{
		private ColorSetType m_colorSetType = ColorSetType.Default;

		// ===============================================================
		public ToolBarButtonBase() : base()
		{
			// Registers every new button with the shared helper as it is constructed.
			ControlHelper.OnControlCreated(this);
		}

		// ===================================================================
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm(this);
		}

		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}

		// ===================================================================
		#region IDumpInterface Members
		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}

		public virtual string Dump(Indentation indenter, string prefix)
		{
			string ret = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			// Indent and UnIndent are paired so the caller's indenter is back at its starting
			// level on return; Visible and Enabled appear one level under the name line.
			indenter.Indent();
			ret += LoggingHelper.Dump(indenter, Visible, "Visible");
			ret += LoggingHelper.Dump(indenter, Enabled, "Enabled");
			indenter.UnIndent();

			return ret;
		}

		#endregion


		#region IVisualModeUser Members
		public void OnVisualModeOfParentChanged()
		{
			// Hands the parent FormBase to the helper, which then decides this button's mode.
			ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
		}

		#endregion


		#region IControlBase Members
		public string GetName()
		{
			// For a button whose Text is "Save" this gives "ToolBarButton.Save".
			return "ToolBarButton." + Text;
		}

		public void SetVisualMode(VisualMode mode)
		{
			switch (mode)
			{
				// EDIT is shown and usable, VIEW is shown but greyed, INVISIBLE is hidden and
				// disabled.
				case VisualMode.EDIT:
				{
					Visible = true;
					Enabled = true;
					break;
				}
				case VisualMode.INVISIBLE:
				{
					Visible = false;
					Enabled = false;
					break;
				}
				case VisualMode.VIEW:
				{
					Visible = true;
					Enabled = false;
					break;
				}
				default:
				{
					// Any other mode leaves Visible and Enabled as they were and is only logged.
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
					break;
				}
			}
		}

		public void SetName(string name)
		{
			// The name cannot be set; the call is only logged, and GetName keeps deriving from
			// Text.
			Logs.Dbg.LogNotImplemented(this, "SetName");
		}
		#endregion

		#region IColorSetUser Members

		public ColorSetType ColorSetType
		{
			get
			{
				return m_colorSetType;
			}
			set
			{
				// The new type is stored before colors are reapplied, so the helper is called
				// after the field already holds it.
				m_colorSetType = value;
				ControlHelper.SetControlColors(this);
			}
		}

		public ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}
		#endregion

	}
}

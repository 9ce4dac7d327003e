/*
 * Radio button that joins the shared visual-mode, mnemonic, dump and color-set handling through
 * ControlHelper and FormHelper. It registers itself with ControlHelper once created, and mnemonic
 * keys are passed to ControlHelper together with the shortCutKey value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Logging;
using Common.Logging.Logs;
using Common.Util;

using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
	public class RadioButtonBase : RadioButton, IControlBase, IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// Starts as the zero character until shortCutKey assigns one.
		/// </summary>
		private char m_shortCutKey = (char)0;

		private ColorSetType m_colorSetType = ColorSetType.Default;

		public RadioButtonBase()
		{
		}

		#region Control Methods
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			ControlHelper.OnControlCreated(this);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			return ControlHelper.ProcessMnemonic(this, m_shortCutKey, charCode);
		}
		
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm(this);
		}

		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}

		#endregion

		#region IDumpInterface Interface
		public virtual String Dump()
		{
			return Dump(new Indentation(), "");
		}
		
		/// <summary>
		/// Emits the base name line and a Visible line one level in; the indenter is unindented
		/// again before returning, so nested dumps keep their levels.
		/// </summary>
		public virtual String Dump(Indentation indenter, String prefix)
		{
			String dump = LoggingHelper.BasicDumpWithName(indenter, this, prefix);
			dump += Environment.NewLine;

			indenter.Indent();
			dump += LoggingHelper.Dump(indenter, this.Visible, "Visible");
			indenter.UnIndent();

			return dump;
		}
		#endregion

		#region IVisualModeUser Interface
		public void OnVisualModeOfParentChanged() 
		{
			// FormHelper finds the parent FormBase on every call; ControlHelper receives it with
			// this button.
			ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
		}
		#endregion

		#region IControlBase Interface
		public String GetName()
		{
			return (String) this.Name;
		}

		public void SetVisualMode(VisualMode mode)
		{
			// Only EDIT leaves the button enabled; VIEW keeps it visible but disabled, INVISIBLE
			// hides it, and unknown modes are logged with no change.
			switch(mode)
			{
				case VisualMode.EDIT:
					Visible = true;
					Enabled = true;
					break;
				case VisualMode.INVISIBLE:
					Visible = false;
					Enabled = false;
					break;
				case VisualMode.VIEW:
					Visible = true;
					Enabled = false;
					break;
				default:
					Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
					break;
			}
		}
		#endregion

		#region ShortCutKey
		[Category("Extended Properties")]
		public char shortCutKey
		{
			get {return m_shortCutKey;}
			set {m_shortCutKey = value;}
		}
		#endregion


		public void SetName(String name)
		{
			Name = name;
		}

		#region Color Set
		public ColorSetType ColorSetType
		{
			set 
			{
				// Stored first so that SetControlColors, running next, sees the new color set
				// type.
				m_colorSetType = value;
				ControlHelper.SetControlColors(this);
			}
			get {return m_colorSetType;}
		}

		public  ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}
		#endregion
	}
}

/*
 * A track bar connected to the shared control helpers. It registers in OnCreateControl once base
 * creation has run, matches mnemonics against the designer-set shortCutKey, and maps visual modes
 * onto Visible and Enabled. When a parent's mode changes, it passes its enclosing FormBase, found
 * through FormHelper, to ControlHelper. Changing ColorSetType reapplies colours at once, and Dump
 * writes the name line followed by the Visible flag.
 */
using System;
using System.Windows.Forms;

using CommonWin.Util;

using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using CommonWin.Forms;

namespace CommonWin.Controls.Standard
{
	public class TrackBarBase : TrackBar, IControlBase, IVisualModeUser, IDumpInterface
	{
		#region Construction
		public TrackBarBase()
		{
			InitializeComponent();
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
			  
		#region Event Handling
			 protected override void OnCreateControl()
			{
                base.OnCreateControl();

				// Registration follows base.OnCreateControl, so the base class's creation steps
				// have finished before the helper sees the control.
				ControlHelper.OnControlCreated(this);
			}
		#endregion

		#region Designer controlled properties
 		/// <summary>
 		/// Defaults to '\0' until set in the designer; ProcessMnemonic hands it to ControlHelper
 		/// with every incoming mnemonic character.
 		/// </summary>
 		private char m_shortCutKey;
		  #region Magic Method
		[System.ComponentModel.Category("Extended Properties")]
		public char shortCutKey
		{
			get { return m_shortCutKey; }
			set 
			{ 
				m_shortCutKey = value; 
			}
		}
		#endregion

		#endregion

		#region Mnemonic Handling
		protected override bool ProcessMnemonic(char charCode)
		{
			// ControlHelper decides whether the key press is handled, using both this control's
			// key and the pressed character.
			return ControlHelper.ProcessMnemonic(this, m_shortCutKey, charCode);
		}
		#endregion

		#region IControlBase

		#region Forms Stuff
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm(this);
		}
		
		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}

		#endregion

		#region Logging
		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}

		public virtual string Dump(Indentation indenter, string prefix)
		{
			string dump = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			indenter.Indent();
			// The Visible line is nested under the name line. Indent and UnIndent must stay paired
			// because callers pass in and reuse the same indenter.
			dump += LoggingHelper.Dump(indenter, this.Visible, "Visible");
				 
			indenter.UnIndent();
			return dump;
		}
		#endregion
		#endregion

		#region IVisualModeUser

		public void OnVisualModeOfParentChanged()
		{
			ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
		}

		#endregion

		#region IObjectWithName Members

		public string GetName()
		{
			return this.Name;
		}

		public void SetVisualMode(VisualMode mode)
		{
			// EDIT makes the control visible and usable, VIEW makes it visible but disabled, and
			// INVISIBLE hides and disables it. An unknown value only logs and leaves the state
			// unchanged.
			switch (mode)
			{
				case VisualMode.EDIT:
					this.Visible = true;
					this.Enabled = true;
					break;
				case VisualMode.INVISIBLE:
					this.Visible = false;
					this.Enabled = false;
					break;
				case VisualMode.VIEW:
					this.Visible = true;
					this.Enabled = false;
					break;
				default:
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
					break;
			}
		}

		#endregion

		#region IObjectWithName Members


		public void SetName(string name)
		{
			// Here the control's Name really changes, so GetName returns the new value afterwards.
			this.Name = name;
		}

		#endregion

		#region IColorSetOwner Members

		private CommonWin.ColorSets.ColorSetType m_colorSetType = CommonWin.ColorSets.ColorSetType.Default;
		public CommonWin.ColorSets.ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			set { m_colorSetType = value; ControlHelper.SetControlColors(this); }
		}

		public CommonWin.ColorSets.ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}


		#endregion
	}
}

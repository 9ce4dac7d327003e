using System;
using System.Windows.Forms;
using CommonWin.Util;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;


namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// A control that is visualmode-aware
	/// </summary>
	public class TabControlBase : TabControl, IControlBase, IVisualModeUser, IDumpInterface
	{
		#region Class Data

		private ColorSetType m_colorSetType = ColorSetType.Default;

		#endregion
		#region	Construction

		/// <summary>
		/// Constructor
		/// </summary>
		public TabControlBase()
		{
		}
		#endregion
		#region Windows Events

		/// <summary>
		/// Called when the control is created
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Runs only after the framework's own creation handling has finished.
			ControlHelper.OnControlCreated(this);

		}
		#endregion
		#region Utility

		/// <summary>
		/// Get the parent form of this control
		/// </summary>
		/// <returns></returns>
		protected virtual System.Windows.Forms.Form GetParentForm()
		{
			Form retVal = FormHelper.GetParentForm(this);

			return retVal;
		}
		/// <summary>
		/// Get the parent FormBase of this control
		/// </summary>
		/// <returns></returns>
		protected virtual CommonWin.Forms.FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}
		#endregion

		#region IDumpInterface members

		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}
		public virtual string Dump(Indentation indenter, string prefix)
		{
			string retVal = "";

			retVal = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
		
			// Indent only around the Visible line. UnIndent restores the caller's level on the
			// shared indenter.
			indenter.Indent();
			retVal += LoggingHelper.Dump(indenter, this.Visible, "Visible");
			indenter.UnIndent();

			return retVal;
		}


		#endregion


		#region IVisualModeUser Members

		/// <summary>
		/// Update this control for the current visual mode of our parent form
		/// </summary>
		public void OnVisualModeOfParentChanged()
		{
			// GetParentFormBase can come back null, and the result goes unchecked to
			// ControlHelper.
			ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
		}

		public string GetName()
		{
			return this.Name;
		}
		public void SetVisualMode(VisualMode mode)
		{
			// In VIEW the control stays enabled as well as visible. A disabled tab control could
			// not switch or scroll its tabs, and it would disable every page inside it.
			switch(mode)
			{
				case VisualMode.VIEW:
					this.Visible = true;
					this.Enabled =true; // so it can scroll!
					break;
				case VisualMode.INVISIBLE:
					this.Visible = false;
					this.Enabled=false;
					break;
				case VisualMode.EDIT:
					this.Visible = true;
					this.Enabled =true; // so it can scroll!
					break;
				// An unknown mode is only logged, and Visible and Enabled keep their previous
				// values.
				default:
					// unknown mode
					Logs.Dbg.Log(this,"SetVisualMode", "Unknown visual mode: " + mode.ToString());
					break;
			}
		}
		public void SetName(string name)
		{
			this.Name = name;
		}

		#endregion

		#region IControlBase Members

		public ColorSets.ColorSetType ColorSetType
		{
			get {return m_colorSetType;}
			set 
			{
				// The field is stored before colours are reapplied, so the helper sees the new
				// value.
				m_colorSetType = value;
				ControlHelper.SetControlColors(this);
			}

		}

		public ColorSets.ColorSetType GetColorSetType()
		{
			// Reads through the property, which returns the same field.
			return this.ColorSetType;
		}

		#endregion


	} // End of class TabControlBase
}

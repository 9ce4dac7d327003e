using System;
using System.Windows.Forms;

using CommonWin.ColorSets;
using CommonWin.Util;
using CommonWin.Forms;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// Combo box class adding properties to handle short-cut key handling.
	/// </summary>
	public class ComboBoxBase : System.Windows.Forms.ComboBox, IControlBase, IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// Zero until shortCutKey is set.
		/// </summary>
		private char m_shortCutKey = (char)0;
		private ColorSetType m_colorSetType = ColorSetType.Default;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ComboBoxBase() : base()
		{
			// DropDownList blocks typed text, so the value is always one of Items or no selection.
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}


		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Runs after the base, so the shared setup sees a created control.
			ControlHelper.OnControlCreated( this );
		}


		/// <summary>
		/// Method used for shortcut keys and button handling.
		/// </summary>
		/// <param name="charCode">char code of the short cut button that was pressed.</param>
		/// <returns>Result of the call to ButtonControlBase.ProcessMnemonic so base class will handle correctly.</returns>
		protected override bool ProcessMnemonic( char charCode )
		{
			// Matching uses the stored key instead of an ampersand in Text.
			return ControlHelper.ProcessMnemonic( this, m_shortCutKey, charCode );
		}


		/// <summary>
		/// Find the parent <see cref="Form"/> of the child <see cref="Control"/>.
		/// </summary>
		/// <returns>Parent <see cref="Form"/> if it exists.</returns>
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm( this );
		}


		/// <summary>
		/// Find the parent <see cref="FormBase"/> of the child <see cref="Control"/>.
		/// </summary>
		/// <returns>Parent <see cref="FormBase"/> if it exists.</returns>
		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase( this );
		}
		

		/// <summary>
		/// Remove all items from the box.
		/// </summary>
		public void RemoveAll()
		{
			// With no items left, the selection is cleared as well.
			this.Items.Clear();
		}


		/// <summary>
		/// Get the dumped version of this class.
		/// </summary>
		/// <returns>String of dumped object.</returns>
		public virtual string Dump()
		{
			return this.Dump( new Indentation(), "" );
		}


		/// <summary>
		/// Get the dumped version of this class.
		/// </summary>
		/// <param name="indenter"><see cref="Indentation"/> object to keep track of current indents and dumping strings.</param>
		/// <param name="prefix">String to preface each line of dumping with.</param>
		/// <returns>String of dumped object.</returns>
		public virtual string Dump( Indentation indenter, string prefix )
		{
			string retValue = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + Environment.NewLine;
			
			// Indent and UnIndent must stay paired, because the indenter is shared with the
			// caller.
			indenter.Indent();

			retValue += LoggingHelper.Dump( indenter, this.Visible, "Visible" );
			
			indenter.UnIndent();

			return retValue;
		}


		public void OnVisualModeOfParentChanged()
		{
			// The parent is null while the box is not on a FormBase.
			ControlHelper.OnVisualModeOfParentChanged( this.GetParentFormBase(), this );
		}


		#region IControlBase Members

		public string GetName()
		{
			return Name;
		}


		public void SetVisualMode( Common.Util.VisualMode mode )
		{
			// EDIT shows and enables, VIEW shows but disables, and INVISIBLE hides and disables.
			// Unknown values are logged and change nothing.
			switch ( mode )
			{
				case Common.Util.VisualMode.EDIT:
					Visible		= true;
					Enabled		= true;
					break;

				case Common.Util.VisualMode.INVISIBLE:
					Visible		= false;
					Enabled		= false;
					break;

				case Common.Util.VisualMode.VIEW:
					Visible		= true;
					Enabled		= false;
					break;

				default:
					Logs.Dbg.Log( this, "SetVisualMode", "Unknown visual mode: " + mode.ToString() );
					break;
			}
		}


		[System.ComponentModel.Category("Extended Properties") ]
		public char shortCutKey
		{
			get { return m_shortCutKey; }
			set { m_shortCutKey = value; }
		}


		public void SetName( string name )
		{
			Name = name;
		}

		#endregion


		#region IControlBase Members

		/// <summary>
		/// <see cref="ColorSetType"/> for this control.
		/// </summary>
		/// <remarks>
		/// Default is <see cref="ColorSetType"/>.Default.
		/// </remarks>
		public ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			set 
			{ 
				m_colorSetType = value;

				// Colors are reapplied on every assignment.
				ControlHelper.SetControlColors( this );
			}
		}


		public ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}

		#endregion
	}
}

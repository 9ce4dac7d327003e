namespace CommonWin.Controls.Standard
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CommonWin.ColorSets;

	using Common.BaseClasses;
	using Common.Logging;
	using Common.Util;

	using CommonWin.Forms;
	using CommonWin.Util;


	/// <summary>
	/// A tool strip supporting color sets, visual modes and dumps.
	/// </summary>
	public class ToolStripBase 
		: ToolStrip, IControlBase, IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// The container for the forms in this class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The short cut key to call for this control for processing mnemonics.
		/// </summary>
		private char m_shortCutKey;

		/// <summary>
		/// The Color Set for this <see cref="ToolStrip"/>.
		/// </summary>
		private ColorSetType m_colorSetType = ColorSetType.Default;

		/// <summary>
		/// The constructor for the ToolStripBase.
		/// </summary>
		public ToolStripBase()
		{
			// This creates the components container that Dispose releases.
			InitializeComponent();
		}

		/// <summary>
		/// Disposes of the resources (other than memory) used by the 
		/// <see cref="ToolStripBase" />.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on the explicit dispose path, never from a finalizer.
			// The base class is always disposed afterwards.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Handles the OnCreateControl function the way we want it.
		/// </summary>
		protected override void OnCreateControl()
		{
			// The base creation runs first, so the strip is fully created before ControlHelper
			// sees it.
			base.OnCreateControl();
			ControlHelper.OnControlCreated( this );
		}

		/// <summary>
		/// Protect Process Mnemonic routine to handle it the way we want it.
		/// </summary>
		/// <param name="charCode">
		/// The code for the mnemonic the user just pressed.
		/// </param>
		/// <returns>
		/// True if we are processing this way, false otherwise.
		/// </returns>
		protected override bool ProcessMnemonic( char charCode )
		{
			// The designer-set shortCutKey is passed along with the pressed character. The
			// helper's result tells WinForms whether the key press was handled here.
			return ControlHelper.ProcessMnemonic( this, m_shortCutKey, charCode );
		}

		/// <summary>
		/// Returns the parent form to this tool strip.
		/// </summary>
		/// <returns>
		/// Parent form to this tool strip.
		/// </returns>
		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm( this );
		}

		/// <summary>
		/// Returns the parent form to this tool strip.
		/// </summary>
		/// <returns>
		/// Parent form to this tool strip.
		/// </returns>
		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase( this );
		}

		/// <summary>
		/// Dumps the object as a string.
		/// </summary>
		/// <returns>
		/// A string dump of the object.
		/// </returns>
		public virtual string Dump()
		{
			return Dump( new Indentation(), "");
		}

		/// <summary>
		/// Dumps the object as a string.
		/// </summary>
		/// <param name="indenter">
		/// A pre-loaded indenter for this Dump.
		/// </param>
		/// <param name="prefix">
		/// The prefix to use as the first line of the dump.
		/// </param>
		/// <returns>
		/// Returns the object as a string.
		/// </returns>
		public virtual string Dump( Indentation indenter, string prefix)
		{
			// The caller's indenter is shared, so every Indent needs a matching UnIndent.
			// Otherwise later lines of an enclosing dump shift one level.
			string dump = LoggingHelper.BasicDumpWithName( indenter, this, prefix)
				+ Environment.NewLine;
			indenter.Indent();
			dump += LoggingHelper.Dump( indenter, this.Visible, "Visible" );
			indenter.UnIndent();
			return dump;
		}

		/// <summary>
		/// This is how the parent form communicates to the child.
		/// </summary>
		public void OnVisualModeOfParentChanged()
		{
			ControlHelper.OnVisualModeOfParentChanged( GetParentFormBase(), this );
		}

		/// <summary>
		/// Gets the name for the object.
		/// </summary>
		/// <returns>
		/// Returns the object's name.
		/// </returns>
		public string GetName()
		{
			return this.Name;
		}

		/// <summary>
		/// Sets the <see cref="Common.Util.VisualMode"/>
		/// for the object.
		/// </summary>
		/// <param name="mode">
		/// <see cref="Common.Util.VisualMode"/> to set.
		/// </param>
		public void SetVisualMode( VisualMode mode)
		{
			// Each known mode sets both Visible and Enabled, so switching modes in any order gives
			// the same result. Unknown values are only logged and leave the strip as it was.
			switch( mode)
			{
				case VisualMode.EDIT:
					this.Visible=true;
					this.Enabled=true;
					break;

				case VisualMode.INVISIBLE:
					this.Visible=false;
					this.Enabled=false;
					break;

				case VisualMode.VIEW:
					this.Visible=true;
					this.Enabled=false;
					break;

				default:
					Logs.Dbg.Log( this, "SetVisualMode", "Unknown visual mode: "
						+ mode.ToString() );
					break;
			}
		}

		/// <summary>
		/// Gets and sets the short cut character for the ToolStripBase.
		/// </summary>
		[Category("Extended Properties")]
		public char shortCutKey
		{
			get { return m_shortCutKey; }
			set { m_shortCutKey = value; }
		}

		/// <summary>
		/// Sets the name for the object.
		/// </summary>
		/// <param name="name">
		/// The name to set for the object.
		/// </param>
		public void SetName( string name )
		{
			// The value is written to Name, so GetName returns whatever was set here.
			this.Name = name;
		}

		/// <summary>
		/// The way to set the color set type for the control.
		/// </summary>
		public ColorSetType ColorSetType
		{
			get { return this.m_colorSetType; }
			set
			{
				m_colorSetType = value;
				// Colors are reapplied on every assignment, even when the value is unchanged.
				ControlHelper.SetControlColors( this );
			}
		}

		/// <summary>
		/// The way to get the color set type for the control.
		/// </summary>
		/// <returns>
		/// <see cref="ColorSetType"/> for the control.
		/// </returns>
		public ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}

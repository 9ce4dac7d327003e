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
	/// A tool strip label supporting color sets, visual modes and dumps.
	/// </summary>
	public class ToolStripLabelBase 
		: ToolStripLabel, IControlBase, IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// The container for the forms in this class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The Color Set for this <see cref="ToolStripLabel"/>.
		/// </summary>
		private ColorSetType m_colorSetType = ColorSetType.Default;

		/// <summary>
		/// The constructor for the ToolStripLabelBase.
		/// </summary>
		public ToolStripLabelBase()
		{
			// ToolStripLabel is a ToolStripItem, not a Control, so there is no OnCreateControl to
			// override. Registration happens here, after the container exists.
			InitializeComponent();
			ControlHelper.OnControlCreated( this );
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
			// Only the basic name line is written. The indenter goes back to the level it came in
			// with.
			string dump = LoggingHelper.BasicDumpWithName( indenter, this, prefix)
				+ Environment.NewLine;
			indenter.Indent();
			indenter.UnIndent();
			return dump;
		}

		/// <summary>
		/// This is how the parent form communicates to the child.
		/// </summary>
		public void OnVisualModeOfParentChanged()
		{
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
			// A label keeps its own Visible and Enabled in every known mode. Only an unlisted
			// value has an effect, a debug log entry.
			switch( mode)
			{
				case VisualMode.EDIT:
					break;

				case VisualMode.INVISIBLE:
					break;

				case VisualMode.VIEW:
					break;

				default:
					Logs.Dbg.Log( this, "SetVisualMode", "Unknown visual mode: "
						+ mode.ToString() );
					break;
			}
		}

		/// <summary>
		/// Sets the name for the object.
		/// </summary>
		/// <param name="name">
		/// The name to set for the object.
		/// </param>
		public void SetName( string name )
		{
			// This only logs. Name is left untouched, so GetName keeps returning the existing
			// Name.
			Logs.Dbg.LogNotImplemented( this, "SetName");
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

		/// <summary>
		/// Disposes of the resources (other than memory) used by the 
		/// <see cref="ToolStripLabelBase" />.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// The container is released only when disposing explicitly. The base class is always
			// disposed afterwards.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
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

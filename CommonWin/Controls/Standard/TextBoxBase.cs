/*
 * A text box that plugs into the shared control helpers. After creation it hands itself to
 * ControlHelper.OnControlCreated. When the parent's visual mode changes, it passes itself and its
 * parent FormBase to ControlHelper, which can then call SetVisualMode. Setting ColorSetType stores
 * the type and then has ControlHelper apply the colors. Dump writes its name line and then its
 * Visible state one level deeper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Util;
using Common.Logging;

using CommonWin.ColorSets;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// The standard text box: color sets, visual modes and dumps, like <see cref="MaskedTextBoxBase"/>.
	/// </summary>
	public class TextBoxBase : TextBox, CommonWin.Util.IControlBase, Common.Util.IVisualModeUser, Common.Logging.IDumpInterface
	{
		#region Extended properties
		private CommonWin.ColorSets.ColorSetType m_colorSetType    = ColorSetType.Default;
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Ctor, dtor
		public TextBoxBase() : base()
		{
			InitializeComponent();
		}
		#endregion

		#region Overrides from framework
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on the disposing path, not from a finalizer.
			if( disposing )				
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region IUserInterface implementation
		protected override void OnCreateControl()
		{
			// The base runs first, so the control is fully created before the helper sees it.
			base.OnCreateControl();
			CommonWin.Util.ControlHelper.OnControlCreated(this);
		}
		#endregion

		#region Override methods
		protected virtual CommonWin.Forms.FormBase GetParentFormBase()
		{
			return CommonWin.Util.FormHelper.GetParentFormBase(this);
		}
		#endregion
		
		#region IDumpInterface
		public virtual string Dump()
		{
			// Starts from a new indenter at level 0 with an empty prefix.
			return Dump(new Indentation(), "");
		}
		public virtual string Dump(Indentation indenter, string prefix)
		{
			string theDump			 = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			// The Visible entry is dumped one level deeper. The UnIndent that follows brings the
			// caller's indenter back to the level it came in with.
			indenter.Indent();
			theDump					+= LoggingHelper.Dump(indenter, this.Visible, "Visible");
			indenter.UnIndent();

			return theDump;
		}
		#endregion

		#region Visual mode
		public void OnVisualModeOfParentChanged()
		{
			CommonWin.Util.ControlHelper.OnVisualModeOfParentChanged(this.GetParentFormBase(), this);
		}

		public string GetName()
		{
			return this.Name;
		}

		/// <summary>
		/// EDIT shows and enables the box. VIEW shows it but disables it. INVISIBLE hides and
		/// disables it. Any other mode is logged and leaves the box as it was.
		/// </summary>
		public virtual void SetVisualMode(VisualMode mode)
		{
			switch (mode)
			{
				case VisualMode.EDIT:
					this.Visible			= true;
					this.Enabled			= true;
					break;

				case VisualMode.INVISIBLE:
					this.Visible			= false;
					this.Enabled			= false;
					break;

				case VisualMode.VIEW:
					this.Visible			= true;
					this.Enabled			= false;
					break;

				default:
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
					break;
			}
		}
		#endregion

		#region IControlBase implementation
		public void SetName(string name)
		{
			this.Name					= name;
		}

		public ColorSetType ColorSetType
		{
			set
			{
				// The colors are applied on every set, even when the type does not change.
				m_colorSetType			= value;
				CommonWin.Util.ControlHelper.SetControlColors(this);
			}
			get
			{
				return m_colorSetType;
			}
		}
		public CommonWin.ColorSets.ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}
		#endregion
	}
}

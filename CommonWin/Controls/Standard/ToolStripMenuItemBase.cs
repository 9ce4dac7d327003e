/*
 * A menu item that takes part in the shared control interfaces with mostly empty behaviour. The
 * constructor registers it through ControlHelper.OnControlCreated, and changing ColorSetType
 * reapplies colours through ControlHelper.SetControlColors. Dump writes only the basic name line.
 * Visual modes and parent mode changes leave the item as it is, and SetName only logs that it is
 * not implemented.
 */
using System;
using System.Windows.Forms;

using CommonWin.Util;

using Common.Util;
using Common.Logging;
using Common.BaseClasses;

namespace CommonWin.Controls.Standard
{
	public class ToolStripMenuItemBase : ToolStripMenuItem, IControlBase, IVisualModeUser, IDumpInterface
	{
		#region Construction
		public ToolStripMenuItemBase()
			: base()
		{
			InitializeComponent();
			// Registration happens in the constructor because a ToolStripItem is not a Control and
			// has no OnCreateControl to wait for.
			ControlHelper.OnControlCreated(this);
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
		  

		#region IControlBase
		#region Logging
		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}

		public virtual string Dump(Indentation indenter, string prefix)
		{
			string dump = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			// Indent and UnIndent enclose nothing, so the dump is the single name line.
			indenter.Indent();
			 
			indenter.UnIndent();
			return dump;
		}
		#endregion
		#endregion

		#region IVisualModeUser

		public void OnVisualModeOfParentChanged()
		{
		}

		#endregion

		#region IObjectWithName Members

		public string GetName()
		{
			return this.Name;
		}

		public void SetVisualMode(VisualMode mode)
		{
			// Every known mode is a no-op; only an unknown value produces a debug log entry.
			switch (mode)
			{
				case VisualMode.EDIT:
					break;
				case VisualMode.INVISIBLE:
					break;
				case VisualMode.VIEW:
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
			Logs.Dbg.LogNotImplemented(this, "SetName");
		}

		#endregion

		#region IColorSetOwner Members

		private CommonWin.ColorSets.ColorSetType m_colorSetType = CommonWin.ColorSets.ColorSetType.Default;
		public CommonWin.ColorSets.ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			// Setting the property reapplies colours at once. GetColorSetType returns the same
			// field.
			set { m_colorSetType = value; ControlHelper.SetControlColors(this); }
		}

		public CommonWin.ColorSets.ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}


		#endregion
	}
}

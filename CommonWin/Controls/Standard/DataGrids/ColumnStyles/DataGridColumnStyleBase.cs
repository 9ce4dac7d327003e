using System;
using System.Windows.Forms;

using CommonWin.Resources;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
/// <summary>
/// Summary description for ControlStyleBase.
/// </summary>
public abstract class DataGridColumnStyleBase : System.Windows.Forms.DataGridColumnStyle, IDumpInterface
{

	#region General functionality
	protected DataGridColumnStyleBase()
	{
	}
	public virtual string Dump()
	{
		return Dump(new Indentation(), "");
	}
	/// <summary>
	/// Indent and UnIndent cancel out, so the base dump is only the name line. Subclasses append
	/// their own fields after it.
	/// </summary>
	public virtual string Dump(Indentation indenter, string prefix)
	{
		string msg = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + System.Environment.NewLine ;
		indenter.Indent();
		indenter.UnIndent();

		return (msg);
	}
	#endregion

	// Mono's DataGrid paints its cells through this overload only: pass it on to the subclasses' painting
	protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
	{
		// The brushes the grid passes in are not used. Subclasses paint with the table style's
		// BackColor and ForeColor instead.
		Paint(g, bounds, source, rowNum, alignToRight);
	}
}
}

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
	public virtual string Dump(Indentation indenter, string prefix)
	{
		string msg = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + System.Environment.NewLine ;
		indenter.Indent();
		indenter.UnIndent();

		return (msg);
	}
	#endregion
}
}

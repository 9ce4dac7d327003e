/*
 * Abstract professional-style tool strip renderer that adds the IDumpInterface dump methods, so
 * renderers built on it can be written to the log.
 */
using System;
using System.Windows.Forms;

using Common.Logging;
using Common.BaseClasses;
using Common.Util;


namespace CommonWin.Controls.Renderers
{
	public abstract class ToolStripRendererBase : ToolStripProfessionalRenderer, IDumpInterface
	{
		#region IDumpInterface Members
		//
		public virtual string Dump()
		{
			return Dump( new Indentation(), "" );
		}
		/// <summary>
		/// Indent and UnIndent are called as a balanced pair, so the indenter is at the same level
		/// on return as it was on entry.
		/// </summary>
		public virtual string Dump( Indentation indenter, string prefix )
		{
			string result = LoggingHelper.BasicDumpWithName( indenter, this, prefix ) + System.Environment.NewLine;
			indenter.Indent();
			indenter.UnIndent();
			return result;
		}
		//
		#endregion
	}
}

using System.Windows.Forms;
using Common.Logging;
using Common.BaseClasses;
using Common.Collections;

namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
	/// <summary>
	/// Locally- managed lists of data with defined strings for display.
	/// </summary>
	public abstract class AddRemovePanelItemBase : BaseClass
	{
		#region Construction

		
		protected AddRemovePanelItemBase()
		{
		}
		#endregion


		/// <summary>
		/// Subclasses should override this, since the list boxes show items by this text; this base
		/// version only logs that it is not implemented.
		/// </summary>
		public override string ToString()
		{
			Logs.Dbg.LogNotImplemented(this, "ToString()");
			return base.ToString ();
		}
	}
}

namespace CommonWin.Controls.Standard
{
	using System.Windows.Forms;


	/// <summary>
	/// The base of the standard tool strip buttons.
	/// </summary>
	public class ToolStripButtonBase : ToolStripButton
	{
	}
}

/*
 * An add/remove panel item that holds one string and returns it as its display text from ToString.
 */
#region Using Directives

using Common.Logging.Logs;

#endregion // Using Directives

namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
	/// <summary>
	/// Class representing add remove panel item
	/// </summary>
	public class StringAddRemovePanelItemBase : AddRemovePanelItemBase
	{
		#region Constructors

		public StringAddRemovePanelItemBase(string item)
		{
			// The stored text is passed through NewString both here and when it is read back.
			m_item = base.NewString(item);
		}

        #endregion // Constructors

		#region Overridden Methods

		public override string ToString()
		{
			return base.NewString(m_item);
		}

		#endregion // Overridden Methods
		
		#region Attributes

		string m_item;

		#endregion // Attributes
    }
}

/*
 * Add/remove panel whose items are the names of an enum: the names are offered as default items,
 * and each chosen name is turned back into its enum value when a panel item is built.
 */
using System;
using System.Windows.Forms;

using Common.Util;
using Common.Logging;
namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
	/// <summary>
	/// Summary description for EnumAddRemovePanelBase.
	/// </summary>
	public class EnumAddRemovePanelBase : AddRemovePanelBase
	{
		private System.Type m_typeOfEnum;

		// ===============================================================
		public EnumAddRemovePanelBase(System.Type typeOfEnum) : base()
		{
			m_typeOfEnum = typeOfEnum;
			// The enum type must be stored first, because GetPanelItemFrom later needs it to map a
			// name back to a value.
			SetDefaultItems(EnumHelper.GetNames(m_typeOfEnum));
		}

		/// <summary>
		/// Leaves the enum type unset and supplies no default items.
		/// </summary>
		public EnumAddRemovePanelBase() : base()
		{
		}

		// ===================================================================
		protected override AddRemovePanelItemBase GetPanelItemFrom(String item)
		{
			return new EnumAddRemovePanelItemBase(EnumHelper.GetValueFromName(m_typeOfEnum, item));
		}
	}
}

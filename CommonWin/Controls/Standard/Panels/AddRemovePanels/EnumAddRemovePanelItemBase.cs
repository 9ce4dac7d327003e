/*
 * An add/remove panel item that wraps an enum value. It captures the value's name and type at
 * construction. ToString shows that name, or falls back to the base text when no value was given.
 */
#region Using Directives

using System;

using Common.Logging.Logs;
#endregion // Using Directives

namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
	/// <summary>
	/// Class representing add remove panel item
	/// </summary>
	public class EnumAddRemovePanelItemBase : AddRemovePanelItemBase
	{
		#region Constructors

		public EnumAddRemovePanelItemBase(object enumValue)
		{
			Dbg.Log(base.EmptyObject(enumValue), this, "Constructor", "No enum value provided");
			// For an empty value both fields stay null, which triggers the fallback in ToString.
			if(!this.EmptyObject(enumValue))
			{
				m_valueName = base.NewString(enumValue.ToString());
				m_typeOfEnum = enumValue.GetType();
			}
		}

        #endregion // Constructors

		#region Overridden Methods

		public override string ToString()
		{
			string s = base.NewString(m_valueName);
			// The fallback is logged, so a missing name shows up in the debug log.
			if(base.EmptyObject(s))
			{
				Dbg.Log(this, "ToString", "No value name available");
				s = base.ToString();
			}
			return s;
		}

		#endregion // Overridden Methods
		
		#region Attributes

		System.Type m_typeOfEnum;
		string m_valueName;

		#endregion // Attributes
    }
}

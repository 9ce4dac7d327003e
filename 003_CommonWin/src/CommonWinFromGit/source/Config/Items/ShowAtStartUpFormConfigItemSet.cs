#region Using Directives

using System.Windows.Forms;

using Common.Util;
using Common.Config.Items;

#endregion // Using Directives

namespace CommonWin.Config.Items
{
	public class ShowAtStartUpFormConfigItemSet : ConfigurationItemSet
	{
		#region Constants
		
		private const string SHOW_AT_STARTUP = "ShowAtStartUp";

		#endregion // Constants

        public bool ShowAtStartUp
        {
            get
            {
                return base.GetBooleanValue(SHOW_AT_STARTUP);
            }
            set
            {
                base.SetValue(SHOW_AT_STARTUP, value);
            }
        }
    }
}

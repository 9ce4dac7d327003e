/*
 * Keeps one current-user setting per form class that says whether that form is shown at start-up,
 * with a default of "true". The constructor builds the single string item, and the ShowAtStartUp
 * property reads and writes it through the base item set.
 */
#region Using Directives

using System.Windows.Forms;

using Common.Util;
using Common.Config.Items;
using CommonWin.Util;

#endregion // Using Directives

namespace CommonWin.Config.Items
{
	public class ShowAtStartUpFormConfigItemSet : ConfigurationItemSet
	{
		#region Constants
		
		private const string SHOW_AT_STARTUP = "ShowAtStartUp";

		#endregion // Constants

		/// <summary>
		/// The location is the camel-cased product name, a backslash, then the camel-cased form
		/// class name, so all forms of one class share one value.
		/// </summary>
		public ShowAtStartUpFormConfigItemSet(Form form) : base(new ConfigurationItem[] {
				new StringConfigurationItem(SHOW_AT_STARTUP, ConfigSettingType.CURRENT_USER, StringHelper.GetCamelCasedVersionOf(ApplicationHelper.ProductName(), true)
					+ "\\" + StringHelper.GetCamelCasedVersionOf(form.GetType().Name, true), SHOW_AT_STARTUP, "true")
		}) {
		}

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

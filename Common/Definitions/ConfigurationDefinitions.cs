/*
 * Holds configuration defaults: FILEPATH is a null constant, and CONFIGURATION_INTERFACE is a
 * shared, replaceable static adapter that starts as an AllDefaultsConfigurationAdapter.
 */
using Common.Config.Adapters;

namespace Common.Definitions
{
	/// <summary>
	/// Summary description for ConfigurationDefinitions.
	/// </summary>
	public class ConfigurationDefinitions
	{
        public const string FILEPATH = null;

        #region Core
        public ConfigurationDefinitions()
        {
        }
        #endregion

        #region Default Configuration Data
        public static IConfigurationAdapter CONFIGURATION_INTERFACE = new AllDefaultsConfigurationAdapter();
        #endregion
    }
}

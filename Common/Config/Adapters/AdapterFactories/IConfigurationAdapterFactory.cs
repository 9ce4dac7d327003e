using Common.Config;

namespace Common.Config.Adapters.AdapterFactories
{
	/// <summary>
	/// Provides a generic factory interface for all configuration adapters.
	/// </summary>
	public interface IConfigurationAdapterFactory
	{
		/// <summary>Creates a new adapter each time called.</summary>
		/// <param name="theConfigurationThatWillUseIt">the configuration that will use it</param>
		/// <returns>new configuration adapter instance</returns>
		IConfigurationAdapter CreateNewConfigAdapter(ConfigurationBase theConfigurationThatWillUseIt);

		/// <summary>
		/// Removes all traces of a configuration - typically this is for local storage like registry 
		/// entries and data driven config 'secret codes'
		/// </summary>
		/// <param name="theConfigurationThatWillUseIt"></param>
		void RemoveConfiguration(ConfigurationBase theConfigurationThatWillUseIt);
		
		/// <summary>
		/// Provides a valid file path to use to store a particular configuration
		/// </summary>
		/// <param name="theConfigurationThatWillUseIt"></param>
		/// <returns>a valid file path to use to store a particular configuration</returns>
		string GetStorageFilePath(ConfigurationBase theConfigurationThatWillUseIt);
	}
}

namespace Common.Config.Items
{
	/// <summary>
	/// Provides an enumeration of the types of config sets available within this NamedConfigurationItemSetSet
	/// </summary>
	public enum ConfigSettingType
	{
		/// <summary>Defines that this is a "current user" item set</summary>
		CURRENT_USER,

		/// <summary>Defines that this is a "local machine" item set</summary>
		LOCAL_MACHINE,

		/// <summary>Defines that this is a "best available" read only (see ConfigurationBase) item set</summary>
		BEST_AVAILABLE
	}
}

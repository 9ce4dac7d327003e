/*
 * Abstract base for factories that create a configuration adapter for a configuration, remove a
 * configuration and give its storage file path. Subclasses supply all three operations.
 */
using Common.Collections;

using Common.BaseClasses;
using Common.Logging;

namespace Common.Config.Adapters.AdapterFactories
{
    /// <summary>
    /// Summary description for ConfigurationAdapterFactoryBase.
    /// </summary>
    public abstract class ConfigurationAdapterFactoryBase : BaseClass, IConfigurationAdapterFactory
    {
        public abstract IConfigurationAdapter CreateNewConfigAdapter(ConfigurationBase theConfigurationThatWillUseIt);

        public abstract void RemoveConfiguration(ConfigurationBase theConfigurationThatWillUseIt);

        public abstract string GetStorageFilePath(ConfigurationBase theConfigurationThatWillUseIt);

        protected ConfigurationAdapterFactoryBase() : base()
        {
        }

		/// <summary>
		/// Function Dump
		/// </summary>
		/// <returns>string</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
            // Indent and UnIndent pair up with nothing between them, so Dump adds nothing to the
            // base output and the indentation level comes back to where it started.
            indenter.UnIndent();
			return s;
		}
    }
}

/*
 * A configuration item set that records which named configurations are saved and which one is
 * selected. Every instance starts from the shared static CONFIGURATION_ITEMS array. It binds to a
 * master configuration that is passed directly or taken from a NamedConfigurationSet, and it can
 * then add extra items. The two properties read and write through the base GetValues/SetValues and
 * GetValue/SetValue calls, keyed by the item names declared at the bottom.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;
using Common.Exceptions;

using Common.Converter.ValueLines;

namespace Common.Config.Items {
    public class NamedConfigurationSetConfigItemSet : ConfigurationItemSet {
        /// <summary>
        /// A null master configuration is only logged, and the set is then left with no
        /// configuration to use.
        /// </summary>
        public NamedConfigurationSetConfigItemSet(ConfigurationBase masterConfig) : base(CONFIGURATION_ITEMS){
			Dbg.Log(masterConfig, this, "Constructor", "No Configuration provided");
			if (masterConfig != null) {
				SetConfigurationToUse(masterConfig);
            }
        }

        /// <summary>
        /// Takes the master configuration from the set. A null set, or a set without a master, is
        /// logged and leaves this item set unbound.
        /// </summary>
        public NamedConfigurationSetConfigItemSet(NamedConfigurationSet configSet)
            : base(CONFIGURATION_ITEMS) {
            Dbg.Log(configSet, this, "Constructor", "No configuation set provided");
            if (configSet != null) {
                ConfigurationBase mc = configSet.GetMasterConfiguration();
                Dbg.Log(mc, this, "Constructor", "No Configuration available");
                if (mc != null) {
                    SetConfigurationToUse(mc);
                }
            }
        }

		/// <summary>
		/// The extra items are added even when no master configuration was given.
		/// </summary>
		public NamedConfigurationSetConfigItemSet(ConfigurationBase masterConfig, ConfigurationItem[] itemsToAdd)
			: base(CONFIGURATION_ITEMS) {
				Dbg.Log(masterConfig, this, "Constructor", "No Configuration provided");
				if (masterConfig != null) {
					SetConfigurationToUse(masterConfig);
				}
				Add(itemsToAdd);
			}

		/// <summary>
		/// The extra items are added whether or not a master configuration could be obtained from
		/// the set.
		/// </summary>
		public NamedConfigurationSetConfigItemSet(NamedConfigurationSet configSet, ConfigurationItem[] itemsToAdd)
			: base(CONFIGURATION_ITEMS) {
			Dbg.Log(configSet, this, "Constructor", "No configuation set provided");
			if (configSet != null) {
				ConfigurationBase mc = configSet.GetMasterConfiguration();
				Dbg.Log(mc, this, "Constructor", "No Configuration available");
				if (mc != null) {
					SetConfigurationToUse(mc);
				}
			}
			Add(itemsToAdd);
		}

        /// <summary>
        /// Goes through the string-array item registered under SAVED_CONFIGURATIONS, so this key
        /// has to match a name in CONFIGURATION_ITEMS.
        /// </summary>
        public string[] ConfigurationNames {
            get {
                return GetValues(SAVED_CONFIGURATIONS);
            }
            set {
                SetValues(SAVED_CONFIGURATIONS,value);
            }
        }

        /// <summary>
        /// Defaults to the empty string given to this item in CONFIGURATION_ITEMS.
        /// </summary>
        public string SelectedConfigurationName {
            get {
                return GetValue(SELECTED_CONFIGURATION_NAME);
            }
            set {
                SetValue(SELECTED_CONFIGURATION_NAME,value);
            }
        }

		public override string Dump(Indentation indenter, string prefix) {
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return s;
		}

        private const string SUBKEY = "Configurations";
        private const string SAVED_CONFIGURATIONS = "SavedConfigurations";
        private const string SELECTED_CONFIGURATION_NAME = "SelectedConfiguration";
        /// <summary>
        /// Every instance hands this one static array to the base constructor. Both items live
        /// under the "Configurations" subkey with BEST_AVAILABLE storage. The name list uses the
        /// key "Configuration" and the selection uses "SelectedConfiguration".
        /// </summary>
        private static ConfigurationItem[] CONFIGURATION_ITEMS = {
                        new StringArrayConfigurationItem(SAVED_CONFIGURATIONS,ConfigSettingType.BEST_AVAILABLE,"Configurations","Configuration"),
                        new StringConfigurationItem(SELECTED_CONFIGURATION_NAME,ConfigSettingType.BEST_AVAILABLE,"Configurations","SelectedConfiguration",""),
                        };
    }
    
}

/*
 * Treats a string configuration value as a row of vertical-bar-delimited fields that are read and
 * written by index. Each access parses the currently stored string again. Each write rebuilds the
 * whole string and stores it back, so no parsed copy survives between calls.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;
using Common.Exceptions;

using Common.Converter.ValueLines;


namespace Common.Config.Items {
    public class MultiFieldStringConfigurationItem : StringConfigurationItem {
        public MultiFieldStringConfigurationItem(string name, ConfigSettingType settingType, string subKey, string keyName, string defaultValue)
            : base(name, settingType, subKey, keyName, defaultValue) {
        }

        public MultiFieldStringConfigurationItem(string name, ConfigSettingType settingType, string subKey, string keyName, string defaultValue, ConfigurationBase configurationToUse)
            : base(name, settingType, subKey, keyName, defaultValue, configurationToUse) {
        }

        /// <summary>
        /// The getter returns null when nothing is stored. In that case the setter starts from an
        /// empty line, sets the one field and saves the re-serialized line.
        /// </summary>
        public string this[int fieldNumber] {
            get {
                string str = null;
                string value = GetValue();
                if (!EmptyObject(value)) {
                    VerticalBarDelimitedValueLine line = new VerticalBarDelimitedValueLine(value);
                    str = line.GetStringAt(fieldNumber);
                }
                return str;
            }
            set {
                string valueToGet = GetValue();
                if (EmptyObject(valueToGet)) {
                    valueToGet = string.Empty;
                }
                VerticalBarDelimitedValueLine line = new VerticalBarDelimitedValueLine(valueToGet);
                line.SetStringAt(value, fieldNumber);
                SetStringValue(line.GetString());
            }
        }
		
		/// <summary>
		/// Adds no fields of its own; the Indent and UnIndent calls cancel each other out.
		/// </summary>
		public override string Dump(Indentation indenter, string prefix) {
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return s;
		}
    	
    }
}

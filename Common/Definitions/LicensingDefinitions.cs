/*
 * Holds the process-wide license key, a public static AlwaysValidLicenseKey instance that is
 * writable from anywhere.
 */
using Common.BaseClasses;
using Common.Exceptions;
using Common.LicenseKeys;
using Common.Util;
using Common.Logging.Logs;


namespace Common.Definitions {
    public class LicensingDefinitions {
        public LicensingDefinitions() {
        }

		public static LicenseKey LICENSE_KEY = new AlwaysValidLicenseKey();
    }

}

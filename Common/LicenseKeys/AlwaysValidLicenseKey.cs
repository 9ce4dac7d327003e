/*
 * A license key whose checks cannot fail: IsValid always reports VALID and the purchased-license
 * test always returns true.
 */
namespace Common.LicenseKeys {
    public class AlwaysValidLicenseKey : LicenseKey {
        /// <summary>
        /// The optional constructor argument is forwarded as the notification message; the other
        /// two base arguments are null.
        /// </summary>
        public AlwaysValidLicenseKey() : base(null, null, null) { }

        public AlwaysValidLicenseKey(string notificationMsg) : base(notificationMsg, null, null) { }

        protected override LicenseKeyCheckResult IsValid() { return LicenseKeyCheckResult.VALID; }

        protected override bool IsValidPurchasedLicense() { return true; }
    }
}

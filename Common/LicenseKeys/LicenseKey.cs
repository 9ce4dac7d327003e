/*
 * Checks a license and tells the user the outcome through message boxes. Derived classes supply
 * two checks: IsValid, which has three results, and IsValidPurchasedLicense. They may override
 * HasPurchasedLicense to choose which check runs. Verified runs the chosen check on the key object
 * held in LicensingDefinitions, then shows a notification, warning or error box as its two flags
 * allow. A static flag tracks the notification box, so it appears at most once across all
 * instances.
 */
using System;
using System.Resources ;
using System.Windows.Forms ;

using Common.Definitions ;
using Common.Logging.Logs ;
using Common.Util ;
using Common.BaseClasses ;

namespace Common.LicenseKeys
{
    public abstract class LicenseKey : BaseClass
    {
        /// <summary>
        /// Static, so it is shared by every LicenseKey instance for the life of the process.
        /// </summary>
        private static bool m_notificationShown = false ;
        
        private String m_notificationMsg = "This product uses a license to validate the user" ;
        private String m_warningMsg      = "Your license may be about to become invalid" ;
        private String m_failureMsg      = "Your license to use this product is no longer valid" ;
        /// <summary>
        /// The constructor does not take this message, so it keeps this default unless
        /// GetFailedPurchasedLicenseCheckString is overridden.
        /// </summary>
        private String m_failurePurchasedMsg = "Your license to use this product is invalid" ;

        public enum LicenseKeyCheckResult { VALID, WARNING, FAILED } ;

        protected abstract LicenseKeyCheckResult IsValid () ;
        protected abstract bool IsValidPurchasedLicense () ;

        protected LicenseKey ( String notificationMsg, String warningMsg, String failureMsg )
        {
            m_notificationMsg = NewString ( notificationMsg ) ;
            m_warningMsg = NewString ( warningMsg ) ;
            m_failureMsg = NewString ( failureMsg ) ;
        }

        public String GetLicenseNotificationString ()
        {
            return m_notificationMsg ;
        }
        
        public String GetLicenseWarningString ()
        {
            return m_warningMsg ;
        }

        public virtual String GetFailedLicenseCheckString ()
        {
            return m_failureMsg ;
        }

        public virtual String GetFailedPurchasedLicenseCheckString ()
        {
            return m_failurePurchasedMsg ;
        }

        // Show a dialog box and indicate result
        public bool Verified ( bool generateNotificationMessageBox, bool generateIssueMessageBoxes )
        {
            bool verified = false ;
            // The checks and messages come from this configured key object, which need not be this
            // instance. Only HasPurchasedLicense is asked of this instance.
            LicenseKey key = LicensingDefinitions.LICENSE_KEY ;


            // A purchased license skips the notification box and the three-way check entirely.
            // Only a failure can produce a box on this path.
            if ( /* we have a purchased license regardless of expiraton dates, unlock keys, etc. */
                HasPurchasedLicense () )
            {
                // The actual content checks are up to the application/system
                verified = key.IsValidPurchasedLicense () ;

                if ( ! verified )
                {
                    if ( generateIssueMessageBoxes )
                    {
                        String strMsg = key.GetFailedPurchasedLicenseCheckString () ;
                        Dbg.Log ( (Object) strMsg, (Object) "LicenseKey", "Verified", "No License failure message available" ) ;
                        if ( strMsg != null )
                        {
                            MessageBox.Show ( strMsg,
                                              "Common Library",
                                              MessageBoxButtons.OK, 
                                              MessageBoxIcon.Error ) ;
                        }
                    }
                }
            }
            else
            {
                /* Determine if we generated a requested message saying that we've validated the user by license. 
                 * Note that the test occurs before we request the verification test
                 */
                if ( generateNotificationMessageBox && ! m_notificationShown )
                {
                    String strMsg = key.GetLicenseNotificationString () ;
                    if ( strMsg != null )
                    {
                        MessageBox.Show ( strMsg, 
                                        "Common Library", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Information ) ;
                    }
                    m_notificationShown = true ;
                }

                /* We show the message box on the determination of a warning or not so that the message box is shown 
                 * regardless of any other validation of the license
                 */
                LicenseKeyCheckResult result = key.IsValid () ;
                // Only VALID and WARNING set verified. FAILED, or any other value, leaves it false
                // and falls through to the error box below.
                switch ( result )
                {
                    case LicenseKeyCheckResult.VALID :
                        verified = true ;
                        break ;
                    case LicenseKeyCheckResult.WARNING :
                    {
                        if ( generateIssueMessageBoxes )
                        {
                            String strMsg = key.GetLicenseWarningString () ;
                            if ( strMsg != null )
                            {
                                MessageBox.Show ( strMsg,
                                                  "Common Library",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning ) ;
                            }
                        }
                        // A warning still counts as verified. The user only sees the box, and the
                        // caller gets true.
                        verified = true ;
                        break ;
                    }
                }
                
                // Reached only on the expiry path. The purchased-license failure was reported
                // above with its own message.
                if ( ! verified && generateIssueMessageBoxes )
                {
                    String strMsg = key.GetFailedLicenseCheckString () ;
                    Dbg.Log ( (Object) strMsg, (Object) "LicenseKey", "Verified", "No License failure message available" ) ;
                    if ( strMsg != null )
                    {
                        MessageBox.Show ( strMsg,
                                          "Common Library",
                                          MessageBoxButtons.OK, 
                                          MessageBoxIcon.Error ) ;
                    }
                }
            }

            return verified ;
        }

        /// <summary>
        /// Defaults to false, so unless a derived class overrides this, Verified always takes the
        /// IsValid path.
        /// </summary>
        protected virtual bool HasPurchasedLicense ()
        {
            return false ;
        }

        // Show a dialog box and indicate result
        public bool Verified ()
        {
            return Verified ( true, true ) ;
        }
    }
}

using System.Windows.Forms;
using Common.Util;

namespace CommonWin.Util
{
    /// <summary>
    /// Summary description for ApplicationHelper.
    /// </summary>
    public class ApplicationHelper : HelperClassBase
    {
        /// <summary>
        /// Cached product name; null means it has not been read or set yet, so the next ProductName
        /// call reads it from Application.
        /// </summary>
        private static string m_productName;
        private static string m_productVersion;

        /// <summary>
        /// Products the name.
        /// </summary>
        /// <returns></returns>
        public static string ProductName() {
            // A value given to SetProductName takes precedence, because Application.ProductName is
            // read only while the cache is still null.
            if (m_productName == null) {
                m_productName = Application.ProductName;
            }
            return m_productName;
        }
        /// <summary>
        /// Camel cased product name.
        /// </summary>
        /// <returns></returns>
        public static string CamelCasedProductName() {
            string camelCasedProductName = null;
            string productName= ProductName();
            // When no product name is available, the result is null and the gap is logged instead
            // of thrown.
            if (!EmptyObject(productName)) {
                camelCasedProductName = StringHelper.GetCamelCasedVersionOf(productName, true);
            } else {
                Common.Logging.Logs.Dbg.Log("ApplicationHelper", "CamelCasedProductName", "No product name available");
            }
            return camelCasedProductName;
        }

        /// <summary>
        /// Sets the name of the product.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        public static void SetProductName(string productName) {
            // Replaces the cached name, so later ProductName calls return this value rather than
            // Application.ProductName.
            m_productName= NewString(productName);
        }
        /// <summary>
        /// Products the version.
        /// </summary>
        /// <returns></returns>
        public static string ProductVersion() {
            // Same lazy rule as the product name: SetProductVersion overrides, and Application is
            // read only while null.
            if (m_productVersion == null) {
                m_productVersion = Application.ProductVersion;
            }
            return m_productVersion;
        }
        /// <summary>
        /// Sets the product version.
        /// </summary>
        /// <param name="productVersion">The product version.</param>
        public static void SetProductVersion(string productVersion) {
            m_productVersion = NewString(productVersion);
        }
        /// <summary>
        /// Companies the name.
        /// </summary>
        /// <returns></returns>
        public static string CompanyName() {
            // Unlike the product name and version, this value is neither cached nor overridable.
            return Application.CompanyName;
        }
        /// <summary>
        /// Executables the path.
        /// </summary>
        /// <returns></returns>
        public static string ExecutablePath() {
            return Application.ExecutablePath;
        }
        /// <summary>
        /// Executables the path without extension.
        /// </summary>
        /// <returns></returns>
        public static string ExecutablePathWithoutExtension() {
            return FileNameHelper.GetFilePathWithoutExtensionFrom(ExecutablePath());
        }

        /// <summary>
        /// Executables the path only.
        /// </summary>
        /// <returns></returns>
        public static string ExecutablePathOnly() {
            // The directory part only, so this is the same value as StartupPath.
            return StartupPath();
        }

        /// <summary>
        /// Executables the path only with trailing slash.
        /// </summary>
        /// <returns></returns>
        public static string ExecutablePathOnlyWithTrailingSlash() {
            return DirectoryHelper.WithTrailingSlash(StartupPath());
        }

        /// <summary>
        /// Executables the path only without trailing slash.
        /// </summary>
        /// <returns></returns>
        public static string ExecutablePathOnlyWithoutTrailingSlash() {
            return DirectoryHelper.WithoutTrailingSlash(StartupPath());
        }

        /// <summary>
        /// Starts up path.
        /// </summary>
        /// <returns></returns>
        public static string StartupPath() {
            return Application.StartupPath;
        }
    }
}

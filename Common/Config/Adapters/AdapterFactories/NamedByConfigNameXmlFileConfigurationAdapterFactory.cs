/*
 * Builds XML-file configuration adapters for named configurations. Each configuration is stored in
 * a file whose path is the root directory, then the configuration's name, then an extension.
 * GetStorageFilePath is the one place that builds that path. CreateNewConfigAdapter and
 * RemoveConfiguration both go through it, so the adapter that reads and writes a configuration and
 * the delete that removes it point at the same file. Without constructor arguments the root is the
 * current directory with a trailing slash and the extension is "cfg".
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;
using Common.Exceptions;

namespace Common.Config.Adapters.AdapterFactories {
    public class NamedByConfigNameXmlFileConfigurationAdapterFactory : ConfigurationAdapterFactoryBase {
        public NamedByConfigNameXmlFileConfigurationAdapterFactory() {
        }

        /// <summary>
        /// Keeps the default "cfg" extension and makes sure the root ends in the platform
        /// separator. GetStorageFilePath appends the name with no separator of its own, so for
        /// example "/data/app" becomes "/data/app/".
        /// </summary>
        public NamedByConfigNameXmlFileConfigurationAdapterFactory(string filePathRoot) {
            m_filePathRoot = filePathRoot;
            if (!Util.StringHelper.EndingMatches(m_filePathRoot, "" + System.IO.Path.DirectorySeparatorChar)) {
                m_filePathRoot += System.IO.Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Give the extension without a dot, because GetStorageFilePath inserts the dot itself;
        /// passing ".xml" would produce "Name..xml".
        /// </summary>
        public NamedByConfigNameXmlFileConfigurationAdapterFactory(string filePathRoot, string fileExtension) {
            m_filePathRoot = NewString(filePathRoot);
            if (!Util.StringHelper.EndingMatches(m_filePathRoot, "" + System.IO.Path.DirectorySeparatorChar)) {
                m_filePathRoot += System.IO.Path.DirectorySeparatorChar;
            }
            m_extension = NewString(fileExtension);
        }

        /// <summary>
        /// Returns null when the argument is null or not a NamedConfiguration, or when no path can
        /// be built because the configuration has no name; the emptiness is logged first.
        /// </summary>
        public override IConfigurationAdapter CreateNewConfigAdapter(ConfigurationBase theConfigurationThatWillUseIt) {
            IConfigurationAdapter ret = null;
            if (Dbg.VerifiedClassTypeAndNonNull(this, "CreateNewConfigAdapter", typeof(NamedConfiguration), theConfigurationThatWillUseIt, true)) {
                NamedConfiguration config = (NamedConfiguration)theConfigurationThatWillUseIt;
                string fileToUse = GetStorageFilePath(config);
                Dbg.Log(EmptyObject(fileToUse), this, "CreateNewConfigAdapter", "No file/path for the provided configuration");
                if (!EmptyObject(fileToUse)) {
                    ret = new XmlFileConfigurationAdapter(fileToUse);
                }
            }
            return ret;
        }

        /// <summary>
        /// With root "/data/", name "Main" and extension "cfg" the result is "/data/Main.cfg". Null
        /// is returned for a null or non-named configuration or an empty name.
        /// </summary>
        public override string GetStorageFilePath(ConfigurationBase theConfiguration) {
            string ret = null;
            if (Dbg.VerifiedClassTypeAndNonNull(this, "GetStorageFilePath", typeof(NamedConfiguration), theConfiguration, true)) {
                NamedConfiguration config = (NamedConfiguration)theConfiguration;
                string fileToUse = config.GetName();
                Dbg.Log(EmptyObject(fileToUse), this, "GetStorageFilePath", "No name for the provided configuration");
                if (!EmptyObject(fileToUse)) {
                    ret = m_filePathRoot + fileToUse + "." + m_extension;
                }
            }
            return ret;
        }

		public override string Dump(Indentation indenter, string prefix) {
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
            s += LoggingHelper.Dump(indenter, m_filePathRoot, "FilePathRoot");
            s += LoggingHelper.Dump(indenter, m_extension, "FileExtension");
			indenter.UnIndent();
			return s;
		}

        /// <summary>
        /// Field initializers run before any constructor body, so these defaults remain for
        /// whatever a constructor does not set.
        /// </summary>
        private string m_filePathRoot = EnvironmentHelper.CurrentDirectoryWithTrailingSlash();
        private string m_extension = "cfg";

        /// <summary>
        /// The cast throws for an argument that is not a NamedConfiguration. Otherwise the file
        /// deleted is the one GetStorageFilePath names for it.
        /// </summary>
        public override void RemoveConfiguration(ConfigurationBase theConfigurationThatWillUseIt){
            NamedConfiguration config = (NamedConfiguration)theConfigurationThatWillUseIt;
                string fileToUse = GetStorageFilePath(config);
                FileHelper.DeleteFile(fileToUse);
        }
   }
}

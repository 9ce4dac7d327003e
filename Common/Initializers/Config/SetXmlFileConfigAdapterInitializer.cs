/*
 * Supplies an XML-file configuration adapter, building a new adapter on the stored path each time
 * GetNewConfigAdapter is called.
 */
using Common.Logging.Logs;

namespace Common.Initializers.Config
{
	public class SetXmlFileConfigAdapterInitializer : SetConfigAdapterInitializerBase
	{
		private string m_filePath;

		public SetXmlFileConfigAdapterInitializer(string filePath)
		{
			Dbg.Log( filePath, this, "Constructor", "No file/path specified" );
			m_filePath = NewString( filePath );
		}

		/// <summary>
		/// Without a path, uses Configuration.cfg in the current directory as it is when this
		/// object is constructed, not when the adapter is built.
		/// </summary>
		public SetXmlFileConfigAdapterInitializer()
		{
			m_filePath = Common.Util.EnvironmentHelper.CurrentDirectoryWithTrailingSlash() + "Configuration.cfg";
		}

		protected override Common.Config.Adapters.IConfigurationAdapter GetNewConfigAdapter()
		{
			return new Common.Config.Adapters.XmlFileConfigurationAdapter(m_filePath);
		}
	}
}

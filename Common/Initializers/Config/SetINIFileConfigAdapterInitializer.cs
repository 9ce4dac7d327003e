/*
 * Supplies an INI-file configuration adapter: the path is kept at construction, and each
 * GetNewConfigAdapter call builds a new adapter for that path.
 */
using Common.Logging.Logs;

namespace Common.Initializers.Config
{
	public class SetINIFileConfigAdapterInitializer : SetConfigAdapterInitializerBase
	{
		private string m_filePath;

		public SetINIFileConfigAdapterInitializer( string filePath )
		{
			Dbg.Log( filePath, this, "Constructor", "No file/path specified" );
			m_filePath = NewString( filePath );
		}

		protected override Common.Config.Adapters.IConfigurationAdapter GetNewConfigAdapter()
		{
			return new Common.Config.Adapters.INIFileConfigurationAdapter(m_filePath);
		}
	}
}

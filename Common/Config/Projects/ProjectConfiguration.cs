using System;
using Common.Config.Adapters;
using Common.Logging;

namespace Common.Config.Projects
{
	/// <summary>
	/// A this class describes a set of configuration information for pieces the CommonLibrary
	/// </summary>
	public class ProjectConfiguration : ConfigurationBase
	{
		private const string SUB_KEY = "Project";

		/// <summary>
		/// Constructor specifying a default path to use when a path is not provided for a config file.
		/// </summary>
		/// <param name="filePath">The path to a file containin configuration information</param>
		public ProjectConfiguration( Uri filePath ) : base( new XmlFileConfigurationAdapter( filePath ) )
		{
			Logs.Dbg.Log( filePath, this, "Constructor", "No file/Path provided" );
			// The adapter is built before this check, even for a null path. Values are preloaded
			// only for a non-null file URI.
			if ( filePath != null )
			{
				// Uri.IsFile is true only for the file scheme, so a relative or http URI skips the
				// preload.
				if ( filePath.IsFile )
				{
					this.InstancePreLoadAllValues();
				}
				else
				{
					Logs.Dbg.Log( this, "Constructor", "The provided file/path isn't a pointer to an actual file" );
				}
			}
		}

		/// <see cref="ConfigurationBase.GetSubKey"/>
		public virtual string GetSubKey()
		{
			// This class always uses the "Project" sub-key.
			return SUB_KEY;
		}
	}
}

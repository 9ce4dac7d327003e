/*
 * Installs a configuration adapter when the base initializer succeeds, passing the adapter a
 * subclass supplies to Configuration.SetInterface.
 */
using Common.Config.Adapters;

using Common.Logging.Logs;


namespace Common.Initializers.Config
{
	public abstract class SetConfigAdapterInitializerBase : InitializerBase
	{
		public SetConfigAdapterInitializerBase()
		{}
		
		public override bool Initialize()
		{
			bool result = base.Initialize();
			
			if (result)
			{
				IConfigurationAdapter formatter = GetNewConfigAdapter();
				Dbg.Log(formatter, this, "Initialize", "No formatter available");
				if (formatter != null)
				{
					Common.Config.Configuration.SetInterface(formatter);
				}
			}
			return result;
		}
		
		/// <summary>
		/// The default returns null, so Initialize installs nothing unless a subclass overrides
		/// this.
		/// </summary>
		protected virtual IConfigurationAdapter GetNewConfigAdapter()
		{
			Dbg.LogNotImplemented(this, "GetNewConfigAdapter");
			return null;
		}
		
	}

}

using Common.Config.Adapters;
using Common.Config.Adapters.AdapterFactories;
using Common.Logging;
using Common.Util;
using Common.BaseClasses;

namespace Common.Config
{
	/// <summary>
	/// Summary description for NamedConfiguration.
	/// </summary>
	public class NamedConfiguration : ConfigurationBase
	{
		private NamedConfigurationSet m_parent;
		private string m_name;
		private bool m_hasConfigAdapter = false;
		/// <summary>
		/// Default factory, built without a root path. It stays in use when the constructors get a
		/// null factory or a null parent.
		/// </summary>
		private IConfigurationAdapterFactory m_adapterFactory = new NamedByConfigNameXmlFileConfigurationAdapterFactory();

		/// <summary>
		/// With a parent named configuration set, used the parents factory to create appropriate instances of the adapters.
		/// </summary>
		/// <param name="parent">Parent configuration</param>
		/// <param name="name">Name of the configuration to uniquely identify it amongst it's peers</param>
		/// <param name="adapterFactory">Factory to use in creating the adapters to the configuration instance</param>
		public NamedConfiguration( NamedConfigurationSet parent, string name, IConfigurationAdapterFactory adapterFactory )
		{
			// A missing parent is only logged; construction goes on and m_parent stays null.
			Logs.Dbg.Log( parent, this, "Constructor", "No parent configuration set provided" );
			m_parent = parent;
			// Name and factory must be set before the adapter is created below. Once
			// InstanceSetInterface succeeds, SetName and SetAdapterFactory ignore new values.
			SetName( name );

			SetAdapterFactory( adapterFactory );

			Logs.Dbg.Log(adapterFactory, this, "Constructor", "No adapter factory provided");
			// With a null factory no adapter is attached, but StorageFilePath and
			// RemoveConfiguration still use the default factory.
			if ( adapterFactory != null )
			{
				IConfigurationAdapter adapter = adapterFactory.CreateNewConfigAdapter(this);
				InstanceSetInterface( adapter );
			}
		}

		/// <summary>
		/// With a parent named configuration set, use the default factory type to build an adapter to the configuration system
		/// </summary>
		/// <param name="parent">Parent configuration</param>
		/// <param name="name">Name of the configuration to uniquely identify it amongst it's peers</param>
		public NamedConfiguration( NamedConfigurationSet parent, string name )
		{
			Logs.Dbg.Log( parent, this, "Constructor", "No parent configuration set provided" );
			if ( parent != null )
			{
				m_parent = parent;
				// With a parent, adapters are built from the parent's root path. Without one, the
				// field's default factory is used.
				m_adapterFactory = new NamedByConfigNameXmlFileConfigurationAdapterFactory( parent.GetRootPath() );
			}
			SetName( name );

			Logs.Dbg.Log( m_adapterFactory, this, "Constructor", "No adapter factory found" );
			if ( m_adapterFactory != null )
			{
				IConfigurationAdapter adapter = m_adapterFactory.CreateNewConfigAdapter(this);
				InstanceSetInterface( adapter );
			}
		}

		/// <summary>
		/// Property interface
		/// Gets the file based path to where the underlying storage is
		/// </summary>
		public string StorageFilePath
		{
			get
			{
				// The path comes from the factory in use, so it follows any factory set before the
				// adapter was attached.
				return m_adapterFactory.GetStorageFilePath(this);
			}
		}

		/// <summary>
		/// Set the name of the configuration file.
		/// </summary>
		/// <param name="name">Name of the configuration file purpose</param>
		protected void SetName( string name )
		{
			Logs.Dbg.Log( EmptyObject(name), this, "SetName", "No name provided" );
			// An empty name is ignored and the previous name kept.
			if ( !EmptyObject(name) )
			{
				if ( !m_hasConfigAdapter )
				{
					m_name = NewString( name );
				}
				else
				{
					Logs.Dbg.Log( this, "SetName", "The name cannot be set after the adapter has been associated with the configuration" );
				}
			}
		}
		
		/// <summary>
		/// Return the name of the configuration instance
		/// </summary>
		/// <returns></returns>
		public string GetName()
		{
			return NewString(m_name);
		}
		
		/// <summary>
		/// Set the factory to use to build the configuration adapter
		/// </summary>
		/// <param name="factory">Factory that will build configuration adapters</param>
		protected void SetAdapterFactory( IConfigurationAdapterFactory factory )
		{
			Logs.Dbg.Log(factory, this, "SetAdapterFactory", "No factory provided");
			if ( factory != null )
			{
				if ( !m_hasConfigAdapter )
				{
					m_adapterFactory = factory;
				}
				else
				{
					Logs.Dbg.Log( this, "SetAdapterFactory", "The factory cannot be set after the adapter has been associated with the configuration" );
				}
			}
		}

		/// <summary>
		/// Provide a means to get to the adapter factory that is used by this instance
		/// </summary>
		/// <returns></returns>
		protected IConfigurationAdapterFactory GetAdapterFactory()
		{
			return m_adapterFactory;
		}
		
		/// <summary>
		/// Give the configuration the *read/writing* interface to it's storage/retrieval
		/// </summary>
		/// <param name="inter">The bread and butter</param>
		public override void InstanceSetInterface( IConfigurationAdapter inter )
		{
			// Only the first adapter is accepted, and later calls are logged and dropped. The flag
			// also freezes the name and the factory.
			if ( !m_hasConfigAdapter )
			{
				base.InstanceSetInterface(inter);
				m_hasConfigAdapter = true;
			}
			else
			{
				Logs.Dbg.Log( this, "InstanceSetInterface", "The adapter cannot be set after an adapter has been associated with the configuration" );
			}
		}

		/// <summary>
		/// Dump a textual representation of the state of this object
		/// </summary>
		/// <param name="indenter">Indentation control to use during the dump for nesting</param>
		/// <param name="prefix">Any labeling to put in front of the dump string to identify it in logs ( optional, pass null )</param>
		/// <returns>A textual representation of the state of the object</returns>
		public override string Dump( Indentation indenter, string prefix )
		{
			string output = base.Dump( indenter, prefix );
			indenter.Indent();
			output += LoggingHelper.Dump( indenter, m_name, "Name" );
			output += LoggingHelper.Dump( indenter, m_adapterFactory, "AdapterFactory" );
			output += LoggingHelper.Dump( indenter, m_hasConfigAdapter, "HasConfigurationAdapter" );
			indenter.UnIndent();
			return output;
		}

		/// <summary>
		/// Remove the configuration from storage.
		/// This will also remove this object from the set of configurations if the object supports that operation.
		/// After removal, none of the calls should be made against this instance
		/// </summary>
		public override void RemoveConfiguration()
		{
			// Removal goes through the factory; with no factory nothing is removed.
			if ( m_adapterFactory != null )
			{
				m_adapterFactory.RemoveConfiguration( this );
			}
		}
	}
}

/*
 * Adds a string item keyed "Name" to a configuration item set, stored under the given sub-key and
 * built from the given name, and exposes its value through Name and ToString. Every constructor
 * lets the base set take any supplied items and configuration first, then calls AddMyItems. A
 * supplied item already called "Name" is therefore replaced by the one built here.
 */
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Util;
using Common.Descriptors;
using Common.BaseClasses;

namespace Common.Config.Items
{
	public class NamedConfigurationItemSet : ConfigurationItemSet
	{
		private const string NAME = "Name";

		public NamedConfigurationItemSet( string name, string subKey, ConfigurationBase configurationToUse ) : base( configurationToUse )
		{
			AddMyItems( subKey, name );
		}
		public NamedConfigurationItemSet( string name, string subKey, ConfigurationItem[] items ) : base( items )
		{
			AddMyItems( subKey, name );
		}
		public NamedConfigurationItemSet( string name, string subKey, ConfigurationItem[] items, ConfigurationBase configurationToUse ) : base( items, configurationToUse )
		{
			AddMyItems( subKey, name );
		}
		public NamedConfigurationItemSet( string name, string subKey ) : base()
		{
			AddMyItems( subKey, name );
		}

		public string Name { get { return GetValue( NAME ); } }

		protected void AddMyItems( string subKey, string name )
		{
			Dbg.Log( EmptyObject( subKey ), this, "AddMyItems", "No sub-key provided" );
			// If the sub-key or the name is empty, no item is added, so Name and ToString return
			// null.
			if ( !EmptyObject( subKey ) )
			{
				Dbg.Log( EmptyObject( name ), this, "AddMyItems", "No name provided" );
				if ( !EmptyObject( name ) )
				{
					StringConfigurationItem item = new StringConfigurationItem( NamedConfigurationItemSet.NAME, ConfigSettingType.BEST_AVAILABLE, subKey, NamedConfigurationItemSet.NAME, name );
					this.Add( item );
				}
			}
		}

        public override string ToString()
        {
		    return Name;
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			indenter.UnIndent();

			return result;
		}
	}
}

/*
 * Keeps a descriptor's named values in a NamedValueDescriptionCollection and serves them as the
 * string store behind NamedValueConverterBase's typed accessors. The whole collection can be
 * written out to a single string representation or rebuilt from one.
 */
using Common.Logging;
using Common.Util;

namespace Common.Descriptors
{
	/// <summary>
	/// Summary description for DescriptorBase.
	/// </summary>
	public abstract class DescriptorBase : Common.BaseClasses.NamedValueConverterBase, IDescriptor
	{
		#region Fields
		private NamedValueDescriptionCollection m_values = new NamedValueDescriptionCollection();
		#endregion Fields

		protected DescriptorBase()
		{
		}
		protected DescriptorBase( string stringRepresentation )
		{
			this.SetStringRepresentation( stringRepresentation );
		}

		#region IDescriptor Implementation
		public virtual string GetStringRepresentation()
		{
			return m_values.GetStringRepresentation();
		}
		public virtual void SetStringRepresentation( string representation )
		{
			// The collection is replaced outright, so values set before this call are discarded.
			m_values = new NamedValueDescriptionCollection( representation );
		}
		#endregion IDescriptor Implementation

		#region Values
		protected override string GetValue( string name )
		{
			string result = null;
			Logs.Dbg.Log( this.EmptyObject( name ), this, "GetValue", "No name provided" );

			if ( !this.EmptyObject( name ) )
			{
				//--- Get the named token from my collection ---
				NamedValueDescription cn = m_values[name];

				// null is returned for an empty name or for a name the collection has no entry
				// for.
				if ( cn != null )
					result = cn.Value;
			}

			return result;
		}
		protected override void SetValue( string name, string value )
		{
			Logs.Dbg.Log( this.EmptyObject( name ), "SetValue", "SetValue", "No value name provided" );

			if ( !this.EmptyObject( name ) )
			{
				// A new entry is built on each call and handed to the collection's Set.
				NamedValueDescription cn = new NamedValueDescription( name, value );
				m_values.Set( cn );
			}
	   }
		#endregion Values
	}
}

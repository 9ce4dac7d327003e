using System;
using System.Collections;
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Util;
using Common.Descriptors;
using Common.Converter.Values;
using Common.BaseClasses;

namespace Common.Config.Items
{
	/// <summary>
	/// Summary description for ConfigurationItemSetBase.
	/// </summary>
	public abstract class ConfigurationItemSetBase : BaseClass
	{
		/// <summary>
		/// Items are keyed by their Name(). The index loops below reach them through
		/// HashtableHelper.GetObjectAt, not in the order they were added.
		/// </summary>
		private Hashtable m_items = new Hashtable();
		/// <summary>
		/// A field initializer runs before any constructor body, so every set starts on
		/// Configuration.Instance() until SetConfigurationToUse replaces it.
		/// </summary>
		private ConfigurationBase m_configurationToUse = Configuration.Instance();
		/// <summary>
		/// Once true it stays true. Nothing in this class resets it, not even ClearItems or
		/// SetItems.
		/// </summary>
		private bool m_preloaded = false;

		protected ConfigurationItemSetBase( ConfigurationItem[] items )
		{
			AddItems( items );
		}
		protected ConfigurationItemSetBase( ConfigurationItem[] items, ConfigurationBase configurationToUse )
		{
			// m_items is still empty here, so this only stores the configuration. Items added next
			// get SetParent(this), not the per-item push in SetConfigurationToUse.
			SetConfigurationToUse( configurationToUse );
			AddItems( items );
		}
		protected ConfigurationItemSetBase()
		{
		}
		protected ConfigurationItemSetBase( ConfigurationBase configurationToUse )
		{
			SetConfigurationToUse( configurationToUse );
		}

		/// <summary>
		/// Set the configuration to use 
		/// </summary>
		/// <param name="newConfiguration"></param>
		public bool SetConfigurationToUse( ConfigurationBase newConfiguration )
		{
			// On null, returns false and keeps the current configuration. Otherwise every
			// ConfigurationItem already held is switched to the new configuration.
			bool result = false;

			Dbg.Log( newConfiguration, this, "SetConfigurationToUse", "No configuration provided" );
			if ( newConfiguration != null )
			{
				m_configurationToUse = newConfiguration; 
				if ( m_items != null )
				{
					int nItems = m_items.Count;
					for ( int i = 0; i < nItems; i++ )
					{
						// Entries that are not ConfigurationItem are skipped rather than cast.
						object item = HashtableHelper.GetObjectAt( m_items, i );
						if ( item is ConfigurationItem )
						{
							ConfigurationItem cItem = (ConfigurationItem)item;
							if ( cItem != null )
							{
								cItem.SetConfigurationToUse( m_configurationToUse );
							}
						}
					}
					result = true;
				}
			}

			return result;
		}
		/// <summary>
		/// Return the configuration we're using
		/// </summary>
		/// <returns></returns>
		public ConfigurationBase GetConfigurationBeingUsed()
		{
			return m_configurationToUse;
		}

		/// <summary>
		/// Remove all items
		/// </summary>
		protected void ClearItems()
		{
			// Leaves m_preloaded and the removed items' parent untouched.
			m_items.Clear();
		}
		/// <summary>
		/// Set the items for this set
		/// </summary>
		/// <param name="items"></param>
		protected void SetItems( ConfigurationItem[] items )
		{
			// Replaces rather than merges: names absent from the new array are gone afterwards.
			ClearItems();
			AddItems( items );
		}
		/// <summary>
		/// Add an array of items
		/// </summary>
		/// <param name="items"></param>
		protected void AddItems( ConfigurationItem[] items )
		{
			// A null array is ignored, and null entries are logged and skipped.
			if ( items != null )
			{
				int nItems = items.Length;
				for ( int i = 0; i < nItems; i++ )
				{
					ConfigurationItem newItem = items[i];
					Dbg.Log( newItem, this, "AddItems", "No item at " + i );
					if ( newItem != null )
					{
						AddItem( newItem );
					}
				}
			}
		}
		/// <summary>
		/// Add a single item
		/// </summary>
		/// <param name="item"></param>
		protected void AddItem( ConfigurationItem item )
		{
			Dbg.Log( item, this, "Add", "No item provided" );
			if ( item != null )
			{
				string name = item.Name();
				Dbg.Log( EmptyObject( name ), this, "Add", "Item has no name" );
				// Items with a null or empty name are logged and dropped.
				if ( !EmptyObject( name ) )
				{
					if ( m_items.Contains( name ) )
					{
						// Hashtable.Add throws ArgumentException on an existing key, so the old
						// entry goes first. The last item added under a name wins: adding two
						// items named "Timeout" keeps the second.
						m_items.Remove( name );
						Dbg.Log( this, "Add", "An item with the name " + name + " already existed, it has been replaced" );
					}
					// The parent is set before the item becomes reachable through the table.
					item.SetParent( this );
					m_items.Add( name, item );
				}
			}
		}
		/// <summary>
		/// Remove an item
		/// </summary>
		/// <param name="item"></param>
		public void Remove( ConfigurationItem item )
		{
			Dbg.Log( item, this, "Remove", "No item provided" );
			if ( item != null )
			{
				string name = item.Name();
				Dbg.Log( name, this, "Remove", "Item has no name" );
				if ( name != null )
				{
					// Removes whatever item currently holds this name, even if it is a different
					// instance from the argument. A missing key is a no-op.
					m_items.Remove( name );
				}
			}
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected string GetValueOfItem( string name )
		{
			// Null when the name is empty, no item has that name, or the item is not a
			// StringConfigurationItem. Every case except the empty name is logged.
			string result = null;

			Dbg.Log( EmptyObject( name ), this, "GetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				object item = m_items[name];
				Dbg.Log( item, this, "GetValueOfItem", "No item named " + name + " is in the set" );
				if ( item != null )
				{
					if ( item is StringConfigurationItem )
					{
						StringConfigurationItem sItem = (StringConfigurationItem)item;
						result = sItem.GetValue();
					}
					else
					{
						Dbg.Log( this, "GetValueOfItem", "Item called " + name + " isn't a StringConfigurationItem, it's a(n) " + ShortClassName( item ) );
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected bool GetBooleanValueOfItem( string name )
		{
			bool result = false;

			Dbg.Log( EmptyObject( name ), this, "GetBooleanValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// A missing item still goes through Value with a null string, so Value.AsBool
				// decides that result. The false default applies only to an empty name.
				string retval = GetValueOfItem( name );
				Common.Converter.Values.Value value = new Value( retval );
				result = value.AsBool();
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected int GetIntValueOfItem( string name )
		{
			// -1 applies only to an empty name. For a missing item, Value.AsInt decides.
			int result = -1;

			Dbg.Log( EmptyObject( name ), this, "GetIntValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				string retval = GetValueOfItem( name );
				Common.Converter.Values.Value value = new Value( retval );
				result = value.AsInt();
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected object GetEnumValueOfItem( string name, Type typeOfEnum )
		{
			object result = null;

			Dbg.Log( EmptyObject( name ), this, "GetEnumValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				Dbg.Log( typeOfEnum, this, "GetEnumValueOfItem", "No type of enum provided" );
				// Null for an empty name or a null enum type. Otherwise EnumHelper decides,
				// including when the stored value is null.
				if ( typeOfEnum != null )
				{
					string retval = GetValueOfItem( name );
					result = EnumHelper.GetValueFromName( typeOfEnum, retval );
				}
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected object[] GetEnumValuesOfItem( string name, Type typeOfEnum )
		{
			object[] result = null;

			Dbg.Log( EmptyObject( name ), this, "GetEnumValuesOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				Dbg.Log( typeOfEnum, this, "GetEnumValuesOfItem", "No type of enum provided" );
				if ( typeOfEnum != null )
				{
					string[] retval = GetValuesOfItem( name );
					result = EnumHelper.GetValuesFromNames( typeOfEnum, retval );
				}
			}

			return result;
		}

		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected double GetDoubleValueOfItem( string name )
		{
			// -1.0 applies only to an empty name. For a missing item, Value.AsDouble decides.
			double result = -1.0d;

			Dbg.Log( EmptyObject( name ), this, "GetDoubleValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				string retval = GetValueOfItem( name );
				Common.Converter.Values.Value value = new Value( retval );
				result = value.AsDouble();
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected DateTime GetDateTimeValueOfItem( string name )
		{
			// Stays MinValue when the name is empty or conversion throws. The exception is logged,
			// not rethrown.
			DateTime result = DateTime.MinValue;

			Dbg.Log( EmptyObject( name ), this, "GetDateTimeValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				string retval = GetValueOfItem( name );
				try
				{
					result = DateTimeHelper.ConvertFromString( retval );
				}
				catch ( Exception e )
				{
					Dbg.LogExceptionError( this, "GetDateTimeValueOfItem", e );
				}
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected TimeSpan GetTimeSpanValueOfItem( string name )
		{
			TimeSpan result = TimeSpan.FromTicks( 0 );

			Dbg.Log( EmptyObject( name ), this, "GetTimeSpanValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// The value is read as whole milliseconds: a stored 1500 gives 1.5 seconds. The
				// TimeSpan setter writes TotalMilliseconds as a double, so any fraction of a
				// millisecond cannot come back through this int read.
				double intval = GetIntValueOfItem( name );
				result = TimeSpan.FromMilliseconds( intval );
			}

			return result;
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected string[] GetValuesOfItem( string name )
		{
			// Null when the name is empty, the item is missing, or it is not a
			// StringArrayConfigurationItem.
			string[] result = null;

			Dbg.Log( EmptyObject( name ), this, "GetValuesOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				object item = m_items[name];
				Dbg.Log( item, this, "GetValuesOfItem", "No item named " + name + " is in the set" );
				if ( item != null )
				{
					if ( item is StringArrayConfigurationItem )
					{
						StringArrayConfigurationItem sItem = (StringArrayConfigurationItem)item;
						result = sItem.GetValues();
					}
					else
					{
						Dbg.Log( this, "GetValuesOfItem", "Item called "+name+" isn't a StringArrayConfigurationItem, it's a(n) " + ShortClassName( item ) );
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, object val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// Setters never create items. An unknown name or a non-string item is only logged,
				// and the value is dropped.
				object item = m_items[name];
				Dbg.Log( item, this, "SetValueOfItem", "No item named " + name + " is in the set" );
				if ( item != null )
				{
					if ( item is StringConfigurationItem )
					{
						StringConfigurationItem sItem = (StringConfigurationItem)item;
						sItem.SetValue( val );
					}
					else
					{
						Dbg.Log( this, "SetValueOfItem", "Item called " + name + " isn't a StringConfigurationItem, it's a(n) " + ShortClassName( item ) );
					}
				}
			}
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, bool val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// bool.ToString gives "True" or "False".
				SetValueOfItem( name, val.ToString() );
			}
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, int val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				SetValueOfItem( name, val.ToString() );
			}
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, double val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// double.ToString() follows the current thread culture, so the decimal separator
				// varies with it.
				SetValueOfItem( name, val.ToString() );
			}
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, DateTime val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// Written with DateTimeHelper.GetLongDateTimeString. GetDateTimeValueOfItem reads
				// it back through DateTimeHelper.ConvertFromString.
				SetValueOfItem( name, DateTimeHelper.GetLongDateTimeString( val ) );
			}
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValueOfItem( string name, TimeSpan val )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValueOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// TotalMilliseconds is a double, so this goes through the double overload. Two
				// minutes is stored as 120000.
				SetValueOfItem( name, val.TotalMilliseconds );
			}
		}
		/// <summary>
		/// Set the array values of the named item to the provided array value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		protected void SetValuesOfItem( string name, Array vals )
		{
			Dbg.Log( EmptyObject( name ), this, "SetValuesOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				// Array writes reach only StringArrayConfigurationItem entries. Anything else is
				// logged and left unchanged.
				object item = m_items[name];
				Dbg.Log( item, this, "SetValuesOfItem", "No item named " + name + " is in the set" );
				if ( item != null )
				{
					if ( item is StringArrayConfigurationItem )
					{
						StringArrayConfigurationItem sItem = (StringArrayConfigurationItem)item;
						sItem.SetValue( vals );
					}
					else
					{
						Dbg.Log( this, "SetValuesOfItem", "Item called " + name + " isn't a StringArrayConfigurationItem, it's a(n) " + ShortClassName( item ) );
					}
				}
			}
		}
		/// <summary>
		/// We want to update this immediately rather than waiting for another
		///		object to commit it. This item set will then be up to date to what is on the disk.
		/// </summary>
		/// <returns></returns>
		public virtual void PersistAllNow()
		{
			ConfigurationBase configToUse = GetConfiguration();
			// This persists the whole configuration, not just this set's items.
			configToUse.InstancePersistAllNow();
			// Flags are cleared only after persisting returns. If InstancePersistAllNow throws,
			// they stay set.
			ClearModifiedFlags();
			Trc.Log( false, this, "PersistAllNow", ShortClassName( this ) + " has been persisted" );
		}

		public ConfigurationBase GetConfiguration() { return m_configurationToUse; }

		/// <summary>
		/// Pre-load all values into memory
		/// </summary>
		public virtual void PreLoadAllValues()
		{
			// Runs once per object. The getters are called only for their loading side effect, and
			// their results are discarded.
			if ( !m_preloaded )
			{
				Hashtable items = m_items;
				if ( items != null )
				{
					int nItems = items.Count;
					for ( int i = 0; i < nItems; i++ )
					{
						ConfigurationItem cItem = (ConfigurationItem)HashtableHelper.GetObjectAt( items, i );
						Dbg.Log( cItem, this, "PreLoadAllValues", "No item at " + i );
						if ( cItem != null )
						{
							string name = cItem.Name();
							Dbg.Log( name, this, "PreLoadAllValues", "No item name at " + i );
							if ( name != null )
							{
								if ( cItem.IsAnArray() )
								{
									// Array items go through the string-array getter, which reads
									// only StringArrayConfigurationItem entries.
									GetValuesOfItem( name );
								}
								else
								{
									GetValueOfItem( name );
								}
							}
						}
					}
				}
				// Set even when there were no items to load.
				m_preloaded = true;
			}
		}
		/// <summary>
		/// Has this object been pre-loaded completely
		/// </summary>
		/// <returns></returns>
		public bool HasBeenPreLoaded() { return m_preloaded; }
		/// <summary>
		/// Has anything here been modified since the last clear?
		/// </summary>
		/// <returns></returns>
		public bool HasBeenModified()
		{
			bool result = false;

			Hashtable items = m_items;
			if ( items != null )
			{
				int nItems = items.Count;
				for ( int i = 0; i < nItems; i++ )
				{
					ConfigurationItem cItem = (ConfigurationItem)HashtableHelper.GetObjectAt( items, i );
					Dbg.Log( cItem, this, "HasBeenModified", "No item at " + i );
					if ( cItem != null )
					{
						if ( cItem.HasBeenModified() )
						{
							result = true;
							// Stops at the first modified item. An empty set reports false.
							break;
						}
					}
				}
			}

			return result;
		}
        /// <summary>
        /// Remove the modified flag from all items
        /// </summary>
		public void ClearModifiedFlags()
		{
			Hashtable items = m_items;
			if ( items != null )
			{
				int nItems = items.Count;
				for ( int i = 0; i < nItems; i++ )
				{
					ConfigurationItem cItem = (ConfigurationItem)HashtableHelper.GetObjectAt( items, i );
					Dbg.Log( cItem, this, "ClearModifiedFlags", "No item at " + i );
					if ( cItem != null )
					{
						cItem.SetModified( false );
					}
				}
			}
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			result += LoggingHelper.Dump( indenter, m_items, "Items" );
			result += LoggingHelper.Dump( indenter, m_preloaded, "Preloaded" );
			result += LoggingHelper.Dump( indenter, ShortClassName( m_configurationToUse ), "ConfigurationToUse" );
			indenter.UnIndent();

			return result;
		}

		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected int[] GetIntValuesOfItem( string name )
		{
			// Null when the name is empty, the item is missing, or it is not an
			// IntArrayConfigurationItem.
			int[] result = null;

			Dbg.Log( EmptyObject( name ), this, "GetIntValuesOfItem", "No name provided" );
			if ( !EmptyObject( name ) )
			{
				object item = m_items[name];
				Dbg.Log( item, this, "GetIntValuesOfItem", "No item named " + name + " is in the set" );
				if ( item != null )
				{
					if ( item is IntArrayConfigurationItem )
					{
						IntArrayConfigurationItem sItem = (IntArrayConfigurationItem)item;
						result = sItem.GetValues();
					}
					else
					{
						Dbg.Log( this, "GetIntValuesOfItem", "Item called "+name+" isn't an IntArrayConfigurationItem, it's a(n) " + ShortClassName( item ) );
					}
				}
			}

			return result;
		}

	}
	/// <summary>
	/// Summary description for ConfigurationItemSet.
	/// </summary>
	public class TypeConfigurationItemSet : ConfigurationItemSetBase
	{
		public TypeConfigurationItemSet( TypeConfigurationItem[] items ) : base( items )
		{
		}
		public TypeConfigurationItemSet( TypeConfigurationItem[] items, ConfigurationBase configurationToUse ) : base( items, configurationToUse )
		{
		}
		public TypeConfigurationItemSet( ConfigurationBase configurationToUse ) : base( configurationToUse )
		{
		}
		public TypeConfigurationItemSet() : base()
		{
		}

		protected string GetConfigItemValueNameFrom( Type type, string name )
		{
			// Every getter and setter in this class maps (type, name) through this one method, so
			// they all address the same key.
			return TypeConfigurationItem.GetConfigItemValueNameFrom( type, name );
		}
		/// <summary>
		/// Add a <see cref="TypeConfigurationItem"/> to this set
		/// </summary>
		/// <param name="item"></param>
		public void Add( TypeConfigurationItem item )
		{
			// Replaces any existing item with the same name.
			AddItem( item );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetValue( Type type, string name )
		{
			return GetValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool GetBooleanValue( Type type, string name )
		{
			return GetBooleanValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public int GetIntValue( Type type, string name )
		{
			return GetIntValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public double GetDoubleValue( Type type, string name )
		{
			return GetDoubleValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public DateTime GetDateTimeValue( Type type, string name )
		{
			return GetDateTimeValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public TimeSpan GetTimeSpanValue( Type type, string name )
		{
			return GetTimeSpanValueOfItem( GetConfigItemValueNameFrom( type, name ) );
		}
		/// <summary>
		/// Retrieve values
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public string[] GetValues( Type type, string name )
		{
			return GetValuesOfItem( GetConfigItemValueNameFrom( type, name ) );
		}

		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, object val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, bool val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, int val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, double val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, DateTime val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the value
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( Type type, string name, TimeSpan val )
		{
			SetValueOfItem( GetConfigItemValueNameFrom( type, name ), val );
		}
		/// <summary>
		/// Store the values
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="vals"></param>
		public void SetValues( Type type, string name, Array vals )
		{
			SetValuesOfItem( GetConfigItemValueNameFrom( type, name ), vals );
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			indenter.UnIndent();

			return result;
		}
	}
	/// <summary>
	/// Summary description for ConfigurationItemSet.
	/// </summary>
	public class ConfigurationItemSet : ConfigurationItemSetBase
	{
		public ConfigurationItemSet( ConfigurationItem[] items ) : base( items )
		{
		}
		public ConfigurationItemSet( ConfigurationItem[] items, ConfigurationBase configurationToUse ) : base( items, configurationToUse )
		{
		}
		public ConfigurationItemSet( ConfigurationBase configurationToUse ) : base( configurationToUse )
		{
		}
		public ConfigurationItemSet() : base()
		{
		}

		/// <summary>
		/// This allows subclasses to add items easily
		/// </summary>
		/// <param name="item"></param>
		public virtual void Add( ConfigurationItem item )
		{
			// Virtual so subclasses can intercept single adds. The array overload calls AddItem
			// directly, so it bypasses such an override.
			AddItem( item );
		}
		/// <summary>
		/// This allows a set of configuration items to be added like this by subclasses
		/// </summary>
		/// <param name="items"></param>
		public void Add( ConfigurationItem[] items )
		{
			if ( items != null )
			{
				int nItems = items.Length;
				for ( int i = 0; i < nItems; i++ )
				{
					ConfigurationItem newItem = items[i];
					Dbg.Log( newItem, this, "Add", "No item at " + i );
					if ( newItem != null )
					{
						AddItem( newItem );
					}
				}
			}
		}

		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string GetValue( string name )
		{
			return GetValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool GetBooleanValue( string name )
		{
			return GetBooleanValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public object GetEnumValue( string name, Type typeOfEnum )
		{
			return GetEnumValueOfItem( name, typeOfEnum );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public object[] GetEnumValues( string name, Type typeOfEnum )
		{
			return GetEnumValuesOfItem( name, typeOfEnum );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public int GetIntValue( string name )
		{
			return GetIntValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public double GetDoubleValue( string name )
		{
			return GetDoubleValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DateTime GetDateTimeValue( string name )
		{
			return GetDateTimeValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public TimeSpan GetTimeSpanValue( string name )
		{
			return GetTimeSpanValueOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string[] GetValues( string name )
		{
			return GetValuesOfItem( name );
		}
		/// <summary>
		/// Retrieve an item by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public int[] GetIntValues( string name )
		{
			return GetIntValuesOfItem( name );
		}

		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, object val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, bool val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, int val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, double val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, DateTime val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the value of the named item to the provided value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, TimeSpan val )
		{
			SetValueOfItem( name, val );
		}
		/// <summary>
		/// Set the array values of the named item to the provided array value
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValues( string name, Array vals )
		{
			SetValuesOfItem( name, vals );
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			indenter.UnIndent();

			return result;
		}

		/// <summary>
		/// Retrieve values
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public IDescriptor[] GetDescriptorValues( string name, Type typeOfDescriptor )
		{
			IDescriptor[] result = null;

			// Each stored string has trailing whitespace trimmed and is passed as the only
			// constructor argument of typeOfDescriptor.
			string[] descriptorStrings = GetValues( name );
			if ( descriptorStrings != null )
			{
				Dbg.Log( typeOfDescriptor, this, "GetDescriptorValues", "No type of descriptor provided" );
				if ( typeOfDescriptor != null )
				{
					foreach( string s in descriptorStrings )
					{
						try
						{
							// A string whose construction throws is logged and skipped, so the
							// result can be shorter than the stored list. It stays null if none
							// succeed.
							IDescriptor newDescriptor = (IDescriptor)TypeHelper.Construct( typeOfDescriptor,  new Object[] { s.TrimEnd() } );
							if ( newDescriptor != null )
							{
								result = (IDescriptor[])ArrayHelper.Append( result, newDescriptor, typeOfDescriptor );
							}
						}
						catch ( Exception e )
						{
							Dbg.LogExceptionError( this, "GetValues", e );
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Store the value from the provided descriptors
		/// </summary>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="vals"></param>
		public void SetValues( string name, IDescriptor[] vals )
		{
			// A null vals array passes null through to the item. Otherwise each descriptor's
			// string form is stored in array order.
			string[] retval = null;
			if ( vals != null )
			{
				foreach ( IDescriptor desc in vals )
				{
					string dspec = desc.GetStringRepresentation();
					retval = StringArrayHelper.Append( retval, dspec );
				}
			}

			SetValuesOfItem( name, retval );
		}

		/// <summary>
		/// Retrieve an URI from this set by the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public Uri GetUriValue( string name )
		{
			Uri result = null;

			try	
			{
				// new Uri throws on a null value or a relative string. Both are logged and give
				// null.
				result = new Uri( GetValue( name ) );
			}
			catch ( Exception e )
			{
				Dbg.LogExceptionError( this, "GetUriValue", e );
			}

			return result;
		}
		/// <summary>
		/// Store the value for the URI with the given name
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void SetValue( string name, Uri val )
		{
			// Convert it to a string of our absolute path
			SetValue( name, val.AbsoluteUri );
		}

	}
}

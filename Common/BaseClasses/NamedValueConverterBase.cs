/*
 * Builds typed accessors over a store of named strings: descendants supply only the string
 * GetValue and SetValue, and every typed getter or setter here converts through those two. Dates,
 * ints and bools are written with ToString and parsed back by DateTimeHelper or Value. TimeSpans
 * are stored as tick counts, and string arrays are packed into one XmlAttributeValueLine text
 * under a single name. Guid and Uri text that fails to parse is logged and gives Guid.Empty or
 * null instead of an exception.
 */
using System;
using Common.Converter.Values;
using Common.Converter.ValueLines;
using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for NamedValueConverterBase.
	/// </summary>
	public abstract class NamedValueConverterBase : BaseClass
	{
		#region Construction and Destruction
		#region Abstract Methods To Be Implemented By A Descendent
		/// <summary>
		/// This is the single string store that every typed accessor below reads through, so its
		/// handling of an absent name decides what the typed getters see.
		/// </summary>
		abstract protected string GetValue( string name );
		abstract protected void SetValue( string name, string value );
		#endregion Abstract Methods To Be Implemented By A Descendent

		protected NamedValueConverterBase()
		{
		}
		#endregion Construction and Destruction
		#region Specialized Accesses
		#region DateTime
		protected virtual void SetValue( string name, DateTime value )
		{
			// The value is stored with DateTime's default ToString, so the round trip depends on
			// DateTimeHelper.ConvertFromString reading that same text back.
			this.SetValue( name, value.ToString() );
		}
		protected virtual DateTime GetDateTimeValue( string name )
		{
			return DateTimeHelper.ConvertFromString( this.GetValue( name ) );
		}
		#endregion DateTime
		#region Int
		protected virtual int GetIntValue( string name )
		{
			return Value.AsInt( this.GetValue( name ) );
		}
		protected virtual void SetValue( string name, int value )
		{
			this.SetValue( name, value.ToString() );
		}
		#endregion Int
		#region Bool
		protected virtual bool GetBoolValue( string name )
		{
			return Value.AsBool( this.GetValue( name ) );
		}
		protected virtual void SetValue( string name, bool value )
		{
			this.SetValue( name, value.ToString() );
		}
		#endregion Bool
		#region TimeSpan
		protected virtual TimeSpan GetTimeSpanValue( string name )
		{
			// MinValue is returned when the name has no value, so callers can tell a missing entry
			// apart from a zero duration.
			TimeSpan timeSpan = TimeSpan.MinValue;

			string value = this.GetValue( name );
			Logs.Dbg.Log( this.EmptyObject( value ), this, "GetTimeSpanValue", "No value found for '" + name + "'" );
			// The text is a tick count written by the TimeSpan setter; for example, "9000000000"
			// ticks becomes 15 minutes.
			if ( !this.EmptyObject( value ) )
				timeSpan = new TimeSpan( Value.AsLong( value ) );

			return timeSpan;
		}
		protected virtual void SetValue( string name, TimeSpan val )
		{
			// Storing Ticks rather than ToString keeps the text a plain integer that
			// GetTimeSpanValue reads back with Value.AsLong.
			this.SetValue( name, val.Ticks.ToString() );
		}
		#endregion TimeSpan
		#region Enum
		protected object GetEnumValue( string name, Type typeOfEnum, object defaultEnumValue )
		{
			return EnumHelper.GetValueFromName( typeOfEnum, this.GetValue( name ), defaultEnumValue );
		}
		#endregion Enum
		#region Guid
		protected virtual void SetValue( string name, Guid guid )
		{
			this.SetValue( name, guid.ToString() );
		}
		protected Guid GetGuidValue( string name )
		{
			// Guid.Empty is returned both for a missing value and for text the Guid constructor
			// rejects; the failure is only logged.
			Guid result = Guid.Empty;

			string szGuid = this.GetValue( name );
			if ( !this.EmptyObject( szGuid ) )
			{
				try
				{
					result = new Guid( szGuid );
				}
				catch ( Exception ex )
				{
					Logs.Dbg.LogExceptionError( this, "GetGuidValue", ex );
				}
			}

			return result;
		}
		#endregion Guid
		#region String[] ...
		protected void SetValues( string name, string[] values )
		{
			Logs.Dbg.Log( this.EmptyObject( name ), this, "SetValues", "No name provided" );
			if ( !this.EmptyObject( name ) )
			{
				// All values go into one line object stored under a single name; a null array
				// stores the text of an empty line.
				XmlAttributeValueLine line = new XmlAttributeValueLine();
				if ( values != null )
				{
					int count = values.Length;

					for ( int iIndex = 0; iIndex < count; iIndex++ )
					{
						string value = values[iIndex];
						line.Add( value );
					}
				}

				string szText = line.GetString();
				this.SetValue( name, szText );
			}
		}
		protected string[] GetValues( string name )
		{
			// The result stays null, not an empty array, when the name is empty or has no stored
			// text.
			string[] result = null;
			Logs.Dbg.Log( this.EmptyObject( name ), this, "GetValues", "No name provided" );

			if ( !this.EmptyObject( name ) )
			{
				string szValues = this.GetValue( name );
				if ( !this.EmptyObject( szValues ) )
				{
					XmlAttributeValueLine line = new XmlAttributeValueLine( szValues );
					int count = line.Count;

					for ( int iIndex = 0; iIndex < count; iIndex++ )
					{
						string szString = line.GetStringAt( iIndex );
						// Items are appended in line order, so the result follows the order
						// SetValues wrote them in.
						result = StringArrayHelper.Append( result, szString );
					}
				}
			}

			return result;
		}
		#endregion String[] ...
		#region Object[] ...
		#region protected void SetToStringValuesOf( string name, object[] values )
		protected void SetToStringValuesOf( string name, object[] values )
		{
			Logs.Dbg.Log( this.EmptyObject( name ), this, "SetToStringValuesOf", "No name provided" );
			if ( !this.EmptyObject( name ) )
			{
				// Each element is turned into text and stored through SetValues, so GetValues or
				// GetEnumValues can read it back.
				string[] strValues = StringArrayHelper.GetStrings( values );
				this.SetValues( name, strValues );
			}
		}
		#endregion protected void SetToStringValuesOf( string name, object[] values )
		#region protected object[] GetEnumValues( string name, Type typeofEnum )
		protected object[] GetEnumValues( string name, Type typeofEnum )
		{
			object[] result = null;
			Logs.Dbg.Log( this.EmptyObject( name ), this, "GetEnumValues", "No name provided" );

			if ( !this.EmptyObject( name ) )
			{
				// names is null when nothing is stored, and it is passed to EnumHelper as it is.
				string[] names = this.GetValues( name );

				//--- Assemble them real nice ---
				result = EnumHelper.GetValuesFromNames( typeofEnum, names );
			}

			return result;
		}
		#endregion protected object[] GetEnumValues( string name, Type typeofEnum )
		#endregion Object[] ...
		#region Uri
		protected Uri GetUriValue( string name )
		{
			// null is returned for an empty name, a missing value, or text the Uri constructor
			// rejects (that case is logged).
			Uri uri = null;
			Logs.Dbg.Log( this.EmptyObject( name ), this, "GetUriValue", "No name provided" );

			if ( !this.EmptyObject( name ) )
			{
				string szUri = this.GetValue( name );

				if ( !this.EmptyObject( szUri ) )
				{
					try
					{
						uri = new Uri( szUri );
					}
					catch ( Exception ex )
					{
						Logs.Dbg.LogExceptionError( this, "GetUriValue", ex );
					}
				}
			}

			return uri;
		}
		protected void SetValue( string name, Uri URI )
		{
			Logs.Dbg.Log( this.EmptyObject( name ), this, "SetValue", "No name provided" );

			if ( !this.EmptyObject( name ) )
			{
				string szUri = null;

				// OriginalString keeps the text exactly as given, so GetUriValue rebuilds the Uri
				// from the same text; a null Uri stores null.
				if ( URI != null )
					szUri = URI.OriginalString;

				this.SetValue( name, szUri );
			}
		}
		#endregion Uri
		#endregion Specialized Accesses
	}
}

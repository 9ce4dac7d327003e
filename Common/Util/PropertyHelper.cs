/*
 * Reads and writes object properties by name through reflection, covering the public properties
 * that Type.GetProperties returns for the runtime type. GetPropertiesFrom builds name/value pairs:
 * it lists the names, looks each one up again, skips indexers and reads the value. Missing input
 * is logged and answered with null rather than an exception. Because input is tested with
 * EmptyObject, an empty string or an array holding only nulls is treated as no object at all.
 */
using System;
using System.Reflection;

using Common.Logging;
using Common.Collections;

namespace Common.Util
{
	public class PropertyHelper : HelperClassBase
	{
		#region property information

		public static PropertyInfo[] GetPropertyInfoFrom( object obj )
		{
			PropertyInfo[] rtn = null;

			if ( !EmptyObject( obj ) )
			{
				Type type = obj.GetType();
				rtn = type.GetProperties();
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "GetPropertiesFrom", "No object provided" );
			}

			return rtn;
		}

		public static PropertyInfo GetPropertyInfoFor( object obj, string propertyName )
		{
			PropertyInfo rtn = null;

			// Only null is rejected here rather than the wider EmptyObject test, but an empty
			// string or a null-filled array still yields null because GetPropertyInfoFrom refuses
			// it.
			if (! (obj == null) )
			{
				if( !EmptyObject( propertyName ) )
				{
					PropertyInfo[] propInfos = GetPropertyInfoFrom( obj );
					if ( propInfos != null )
					{
						foreach ( PropertyInfo aProp in propInfos )
						{
							// The match is exact and case-sensitive, and the first property in
							// reflection order wins.
							if ( aProp.Name == propertyName )
							{
								rtn = aProp;
								break;
							}
						}
					}
				}
				else
					Logs.Dbg.Log( "PropertyHelper", "GetPropertyInfoFor", "No object provided" );
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "GetPropertyInfoFor", "No object provided" );
			}

			return rtn;
		}
		#endregion

		#region properties

		public static NameValuePair[] GetPropertiesFrom( object obj )
		{
			// create a place to store our pairs
			NameValuePair[] rtn = null;

			if ( !EmptyObject( obj ) )
			{
				string[] names = GetPropertyNamesFrom( obj );
				if ( names != null )
				{
					object val;
					NameValuePair pair;
					foreach ( string aName in names )
					{
						PropertyInfo info = GetPropertyInfoFor( obj, aName );
						// Indexed properties are skipped because GetPropertyValueFrom reads with a
						// null index list, which reflection cannot do for an indexer.
						if ( info != null && info.GetIndexParameters().Length > 0 )
							continue;
						val = GetPropertyValueFrom( obj, aName );
						pair = new NameValuePair( aName, val );
						// Grows the array by one per property, so the result stays null when no
						// property exists or every one is skipped.
						rtn = (NameValuePair[])ArrayHelper.Append( rtn, pair, typeof( NameValuePair ) );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "GetPropertiesFrom", "No object provided" );
			}

			return rtn;
		}

		public static string[] GetPropertyNamesFrom( object obj )
		{
			string[] rtn = null;

			if ( !EmptyObject( obj ) )
			{
				PropertyInfo[] propInfos = GetPropertyInfoFrom( obj );
				if ( propInfos != null )
				{
					string name;
					foreach ( PropertyInfo aProp in propInfos )
					{
						name = aProp.Name;
						rtn = (string[])ArrayHelper.Append( rtn, name, typeof( string ) );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "GetPropertyNamesFrom", "No object provided" );
			}

			return rtn;
		}

		public static object GetPropertyValueFrom( object obj, string propertyName )
		{
			object rtn = null;

			if ( !EmptyObject( obj ) )
			{
				if ( !EmptyObject( propertyName ) )
				{
					Type type = obj.GetType();
					PropertyInfo propInfo = type.GetProperty( propertyName );
					// Exceptions from GetValue, such as one thrown by the getter, are not caught
					// here and reach the caller.
					if ( propInfo != null )
						rtn = propInfo.GetValue( obj, null );
					else
						Logs.Dbg.Log( "PropertyHelper", "GetPropertyValueFrom", "No property info found for '" + propertyName + "'" );
				}
				else
				{
					Logs.Dbg.Log( "PropertyHelper", "GetPropertyValueFrom", "No property name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "GetPropertyValueFrom", "No object provided" );
			}

			return rtn;
		}
		#endregion

		#region property access

		public static void SetPropertyValue( object theObjectHoldingTheProperty, string propertyName, object propertyValue )
		{
			PropertyInfo propInfo = GetPropertyInfoFor( theObjectHoldingTheProperty, propertyName );
			if ( propInfo != null )
			{
				try
				{
					// A read-only property or a value of the wrong type makes SetValue throw; the
					// exception is logged and the object is left unchanged.
					propInfo.SetValue( theObjectHoldingTheProperty, propertyValue, null );
				}
				catch ( Exception e )
				{
					Logs.Dbg.LogExceptionError( "PropertyHelper", "SetPropertyValue", e );
				}
			}
			else
			{
				Logs.Dbg.Log( "PropertyHelper", "SetPropertyValue", "No property info found for '" +
					ShortClassName( theObjectHoldingTheProperty ) + "." + propertyName + "'" );
			}
		}

		#endregion

	}
}

/*
 * Holds the static emptiness, string and class-name checks that the other helpers and BaseClass
 * inherit or call. EmptyObject picks its test by runtime type, so what counts as empty differs for
 * strings, arrays and HTTP requests.
 */
using System;
using System.IO;
using System.Web;

using Common.Logging;

namespace Common.Util
{
	public class HelperClassBase
	{
		public static string NL = Environment.NewLine;

		public static bool EmptyObject( object obj )
		{
			bool rtn = false;

			if ( obj == null )
			{
				rtn = true;
			}
			else if ( obj is string )
			{
				if ( EmptyString( (string)obj ) )
				{
					rtn = true;
				}
			}
			else if ( obj is string[] )
			{
				// This branch must stay before the object[] one. Array covariance makes a string[]
				// also an object[], and only this test counts "" elements as empty, so new
				// string[]{""} is empty but new object[]{""} is not.
				if ( StringArrayHelper.EmptyStringArray( (string[])obj ) )
				{
					rtn = true;
				}
			}
			else if ( obj is object[] )
			{
				if ( EmptyArray( (object[])obj ) )
				{
					rtn = true;
				}
			}
			else if ( obj is HttpRequest )
			{
				HttpRequest req = (HttpRequest)obj;
				Stream inputStream = req.InputStream;
				// A request counts as empty when it has no input stream or its stream length is
				// below 1.
				if ( EmptyObject( inputStream ) == false )
				{
					long len = inputStream.Length;
					if ( len < 1 )
					{
						rtn = true;
					}
				}
				else
				{
					rtn = true;
				}
			}

			return rtn;
		}

		public static bool EmptyArray( object[] objs )
		{
			// Starts true, so a null array, a zero-length array, or one holding only nulls all
			// count as empty.
			bool rtn = true;

			if ( objs != null )
			{
				int len = objs.Length;
				for ( int i = 0; i < len; i++ )
				{
					object obj = objs[i];
					if ( obj != null )
					{
						rtn = false;
						break;
					}
				}
			}

			return rtn;
		}

		public static bool EmptyString( string str )
		{
			bool rtn = false;

			if ( ( str == null ) || ( str == "" ) )
			{
				rtn = true;
			}

			return rtn;
		}

		public static string NewString( string s )
		{
			string rtn = null;

			if ( s != null )
			{
				rtn = "";
				rtn += s;
			}

			return rtn;
		}

		public static string ClassName( object obj )
		{
			string rtn = "";

			if ( obj != null )
			{
				Type type = obj.GetType();
				if ( type != null )
				{
					rtn = type.ToString();
				}
				else
				{
					rtn = "<null object type>";
				}
			}
			else
			{
				rtn = "<null object>";
			}

			return rtn;
		}

		public static string ShortClassName( object obj )
		{
			return StringHelper.SubStringAfterLastInstanceOf( ClassName( obj ), "." );
		}

		public static string GetToStringFrom( object obj )
		{
			string rtn = "[null]";

			if ( obj != null )
			{
				rtn = obj.ToString();
			}

			return rtn;
		}

	}
}

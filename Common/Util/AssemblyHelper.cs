/*
 * Thin wrappers over System.Reflection that find assemblies and read an assembly's version as
 * text. Null inputs and missing versions are logged and turned into null results.
 */
using System;
using System.Reflection;
using Common.Logging.Logs;

namespace Common.Util
{
	/// <summary>
	/// Provides methods to deal with .Net framework Assembly objects.
	/// </summary>
	public class AssemblyHelper : HelperClassBase
	{
		public static Assembly GetAssembly( Type typeofObject )
		{
			Assembly assy = null;

			if ( typeofObject != null )
			{
				assy = Assembly.GetAssembly( typeofObject );
			}
			else
			{
                Common.Logging.Logs.Dbg.Log( "AssemblyHelper", "GetAssembly", "No object type provided" );
			}

			return assy;
		}

		public static Assembly GetApplicationAssembly()
		{
			// Assembly.GetEntryAssembly can return null, for example when called from unmanaged
			// code; GetApplicationAssemblyVersion then logs and returns null.
			return Assembly.GetEntryAssembly();
		}

		public static string GetApplicationAssemblyVersion()
		{
			Assembly assy = AssemblyHelper.GetApplicationAssembly();
			return GetAssemblyVersion( assy );
		}

		public static string GetAssemblyVersion( Assembly assy )
		{
			string version = null;

			if ( assy != null )
			{
				System.Version objectVersion = assy.GetName().Version;
				if ( objectVersion != null )
				{
					version = objectVersion.ToString();
				}
				else
				{
                    Common.Logging.Logs.Dbg.Log( "AssemblyHelper", "GetAssemblyVersion", "Unable to obtain version from application assembly object" );
				}
			}
			else
			{
                Common.Logging.Logs.Dbg.Log( "AssemblyHelper", "GetAssemblyVersion", "Unable to obtain application assembly object" );
			}

			return version;
		}

		public static Assembly[] GetAssemblies()
		{
			// Returns only assemblies already loaded into the current application domain.
			return AppDomain.CurrentDomain.GetAssemblies();
		}
	}
}

using System;
using Microsoft.Win32;

using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Reads and writes string values under HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER. Read values
	/// pass through ToString, so non-string kinds come back as their text form.
	/// </summary>
	public class RegistryHelper
	{
		#region getting or setting local machine key data

		// gets, will create a default value if not found
		public static string GetLocalMachineKeyData( string subKey, string keyName, string defaultValue )
		{
			string rtn = null;

			bool ignore = false;
			// ignore starts false and stays false on a read error or a null subKey, so those cases
			// also write the default.
			rtn = GetLocalMachineKeyData( subKey, keyName, ref ignore );

			// if the key was there, this will NOT run, otherwise
			// a new default key is set up.
			if ( ignore == false )
			{
				// A read can therefore write. It may create the sub-key and needs write access to
				// the hive, and a failed write is only logged.
				SetLocalMachineKeyData( subKey, keyName, defaultValue );
				rtn = defaultValue;
			}

			return rtn;
		}

		// gets a value, returns NULL if not found
		public static string GetLocalMachineKeyData( string subKey, string keyName, ref bool existed )
		{
			string rtn = null;

			try
			{
				if ( subKey != null )
				{
					RegistryKey theSubKey = Registry.LocalMachine.OpenSubKey( subKey );
					if ( theSubKey == null ) // the sub-key is no there!
					{
						existed = false;
					}
					else // the sub-key is there
					{
						// get the value - could create a null one as well!
						object val = theSubKey.GetValue( keyName );
						// An empty keyName reads the key's unnamed default value.
						if ( val == null )
						{
							existed = false;
						}
						else
						{
							rtn = val.ToString();
							existed = true;
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "RegistryHelper", "GetLocalMachineKeyData", "No sub-key name available." );
				}
			}
			catch ( Exception e )
			{
				Logs.Dbg.LogExceptionError( "RegistryHelper", "GetLocalMachineKeyData", e );
			}

			return rtn;
		}

		public static void SetLocalMachineKeyData( string subKey, string keyName, string newValue )
		{
			bool ignore = false;
			SetLocalMachineKeyData( subKey, keyName, newValue, ref ignore );
		}

		public static void SetLocalMachineKeyData( string subKey, string keyName, string newValue, ref bool existed )
		{
			// Set before any check, so it stays true when subKey is null or when the first open
			// throws.
			existed = true; // optimism abounds!!!

			if ( subKey != null )
			{
				try
				{
					RegistryKey theKey = Registry.LocalMachine.OpenSubKey( subKey );
					if ( theKey == null ) // the sub-key is no there!
					{
						existed = false;
					}

					// CreateSubKey opens an existing key for writing or creates it. The read-only
					// open above only feeds the flag.
					theKey = Registry.LocalMachine.CreateSubKey( subKey );
					if ( theKey != null )
					{
						object val = theKey.GetValue( keyName );
						if ( val == null ) // the value is not there!
						{
							existed = false;
						}
						// Always stored as a string value, replacing whatever kind was there.
						theKey.SetValue( keyName, newValue );
					}
				}
				catch ( Exception e )
				{
					Logs.FallbackLog.LogExceptionError( "RegistryHelper", "SetLocalMachineKeyData", e );
				}
			}
			else
			{
				Logs.Dbg.Log( "RegistryHelper", "SetLocalMachineKeyData", "No sub-key name available." );
			}
		}

		#endregion
 
		#region getting or setting current user key data

		// gets, will create a default value if not found
		public static string GetCurrentUserKeyData( string subKey, string keyName, string defaultValue )
		{
			string rtn = null;

			bool ignore = false;
			rtn = GetCurrentUserKeyData( subKey, keyName, ref ignore );

			// if the key was there, this will NOT run, otherwise
			// a new default key is set up.
			if ( ignore == false )
			{
				SetCurrentUserKeyData( subKey, keyName, defaultValue );
				rtn = defaultValue;
			}

			return rtn;
		}

		// gets a value, returns NULL if not found
		public static string GetCurrentUserKeyData( string subKey, string keyName, ref bool existed )
		{
			string rtn = null;

			try
			{
				Logs.FallbackLog.Log( subKey, "RegistryHelper", "GetCurrentUserKeyData", "No sub-key name provided" );
				if ( subKey != null )
				{
					RegistryKey theSubKey = Registry.CurrentUser.OpenSubKey( subKey );
					if ( theSubKey == null ) // the sub-key is no there!
					{
						existed = false;
					}
					else // the sub-key is there
					{
						// get the value - could create a null one as well!
						object val = theSubKey.GetValue( keyName );
						if ( val == null )
						{
							existed = false;
						}
						else
						{
							rtn = val.ToString();
							existed = true;
						}
					}
				}
			}
			catch ( Exception e )
			{
				Logs.FallbackLog.LogExceptionError( "RegistryHelper", "GetCurrentUserKeyData", e );
			}

			return rtn;
		}

		public static void SetCurrentUserKeyData( string subKey, string keyName, string newValue )
		{
			bool ignore = false;
			SetCurrentUserKeyData( subKey, keyName, newValue, ref ignore );
		}

		public static void SetCurrentUserKeyData( string subKey, string keyName, string newValue, ref bool existed )
		{
			existed = true; // optimism abounds!!!

			if ( subKey != null )
			{
				try
				{
					RegistryKey theKey = Registry.CurrentUser.OpenSubKey( subKey );
					if ( theKey == null ) // the sub-key is no there!
					{
						existed = false;
					}

					theKey = Registry.CurrentUser.CreateSubKey( subKey );
					if ( theKey != null )
					{
						object val = theKey.GetValue( keyName );
						if ( val == null ) // the value is not there!
						{
							existed = false;
						}
						theKey.SetValue( keyName, newValue );
					}
				}
				catch ( Exception e )
				{
					Logs.FallbackLog.LogExceptionError( "RegistryHelper", "SetCurrentUserKeyData", e );
				}
			}
			else
			{
				Logs.Dbg.Log( "RegistryHelper", "SetCurrentUserKeyData", "No sub-key name available." );
			}
		}

		#endregion

		#region removing key data

		// removes a value, if its sub-key is there
		public static void RemoveKeyData( RegistryKey root, string subKey, string keyName )
		{
			// Opened writable so DeleteValue is allowed, and disposed on exit. A missing value is
			// not an error, but other failures are not caught here.
			using ( RegistryKey theKey = root.OpenSubKey( subKey, true ) )
			{
				if ( theKey != null )
				{
					theKey.DeleteValue( keyName, false );
				}
			}
		}

		#endregion
		
	}
}

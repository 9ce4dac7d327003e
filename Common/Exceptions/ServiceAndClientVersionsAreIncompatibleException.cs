using System;

namespace Common.Exceptions
{
	/// <summary>
	/// Exception to use when version info passed in isn't compatible
	/// </summary>
	public class ServiceAndClientVersionsAreIncompatibleException : Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serverVersion">The version of the server</param>
		/// <param name="clientVersion">The version of the client</param>
		public ServiceAndClientVersionsAreIncompatibleException ( string serverVersion, string clientVersion ) : base( "Incompatible versions - Server: '" + serverVersion + "', Client: '" + clientVersion + "'" )
		{
		}
	}
}

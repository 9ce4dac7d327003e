using System;
using Common.Util;

namespace CommonWin.Util
{
	/// <summary>
	/// Helper for Guids (GloballyUniqueIdentifiers).
	/// </summary>
	public class GuidHelper : HelperClassBase
	{
		/// <summary>
		/// Each call yields a fresh Guid; nothing is cached or reused.
		/// </summary>
		public static Guid GetNewGuid()
		{
			return Guid.NewGuid();
		}
	}
}

/*
 * Passes "/" together with the given key parts straight to StringKeyMultipleKeyBase and adds no
 * behaviour of its own.
 */
using Common.Util;
using Common.BaseClasses;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for StringKeyMultipleKey.
	/// </summary>
	public class StringKeyMultipleKey : StringKeyMultipleKeyBase
	{
		#region Constructor(s)

		public StringKeyMultipleKey(params object[] keys) : 
			base("/", keys)
		{
		}

		#endregion
	}
}

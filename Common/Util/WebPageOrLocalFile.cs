using Common.BaseClasses;

namespace Common.Util
{
	/// <summary>
	/// Provides an enumeration of the types of web page or local file pairs that WebPageOrLocalFile holds
	/// </summary>
	public enum WebPageOrLocalFile
	{
		/// <summary>initial value</summary>
		Unknown,
		/// <summary>web page value</summary>
		WebPage,
		/// <summary>local file value</summary>
		LocalFile
	}
}

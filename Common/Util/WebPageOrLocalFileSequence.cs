namespace Common.Util
{
	/// <summary>Provides an enumeration of sequences of webpage and local file and combinations thereof</summary>
	public enum WebPageOrLocalFileSequence
	{
		/// <summary> Do nothing </summary>
		None,
		/// <summary> Just the web page</summary>
		WebPage_Only,
		/// <summary> First the web page, then the local file</summary>
		WebPage_Then_LocalFile,
		/// <summary> just the local file</summary>
		LocalFile_Only,
		/// <summary> First the local file, then the web page</summary>
		LocalFile_Then_WebPage
	}
}

namespace Common.Caches
{
	/// <summary>
	/// Interface that provides a method of determining whether to keep or discard
	/// an element within a Cache.
	/// </summary>
	public interface ICacheable
	{
		/// <summary>Retrieves an integer that represents the mode of caching</summary>
		/// <returns> an integer that can be interpretted as a specific mode for the cache to use</returns>
		int GetCacheMode();

		/// <summary>
		/// Provides the cache identity that this object should be cached with
		/// </summary>
		/// <returns></returns>
		CacheIdentity GetCacheIdentity();

		/// <summary>
		/// Used to get the count of how many times this icacheable refernt was retrieved
		/// </summary>
		int CountOfRetrievals();
	}
}

using Common.Collections;

namespace Common.Readers
{
	/// <summary>
	/// This provides an interface to named value pair readers
	/// </summary>
    public interface INameValuePairArrayReader : IReader
	{
		/// <summary>
		/// Provides the ability to read named value pairs
		/// </summary>
		/// <returns></returns>
        NameValuePair[] Read();
	}
}

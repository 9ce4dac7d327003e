using Common.Collections;

namespace Common.Writers
{
	/// <summary> provides access to a writer that can write named value pairs</summary>
	public interface INameValuePairArrayWriter : IWriter
	{
		/// <summary>Allows one to provide widgets that can write NVPs </summary>
		/// <param name="lin">the NVPs to write to the underlying context.</param>
		/// <returns>true upon successful write to the target container, false otherwise</returns>
		bool Write(NameValuePair[] lin);
	}
}

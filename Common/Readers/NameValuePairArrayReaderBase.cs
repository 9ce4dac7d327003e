using Common.Collections;

namespace Common.Readers
{
	/// <summary>
	/// Summary description for NameValuePairReader.
	/// </summary>
	public abstract class NameValuePairArrayReaderBase : ReaderBase, INameValuePairArrayReader
	{
		/// <summary>
		/// The constructor is protected, so only derived readers can be created.
		/// </summary>
		protected NameValuePairArrayReaderBase()
		{
		}

		public abstract NameValuePair [] Read();
	}
}

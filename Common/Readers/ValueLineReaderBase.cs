using Common.Converter.ValueLines;

namespace Common.Readers
{
	/// <summary>
	/// Summary description for ValueLineReaderBase.
	/// </summary>
	public abstract class ValueLineReaderBase : ReaderBase, IValueLineReader
	{
		/// <summary>
		/// The constructor is protected, so concrete readers must derive and supply Read.
		/// </summary>
		protected ValueLineReaderBase()
		{
		}

		public abstract ValueLine Read();
	}
}

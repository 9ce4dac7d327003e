namespace Common.Readers
{
	/// <summary>
	/// Summary description for StringReaderBase.
	/// </summary>
	public abstract class StringReaderBase : ReaderBase, IStringReader
	{
        #region IStringReader Members
        /// <summary>
        /// Subclasses supply the reading; this base adds no behaviour.
        /// </summary>
        public abstract string Read();
        #endregion
	}
}

namespace Common.Writers
{
	/// <summary>
	/// Summary description for StringWriterBase.
	/// </summary>
	public abstract class StringWriterBase : WriterBase, IStringWriter
	{
		/// <summary>
		/// The constructor is protected, so only derived writers can be created.
		/// </summary>
		protected StringWriterBase()
		{
		}

		public abstract bool Write(string lin);
	}
}

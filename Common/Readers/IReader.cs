namespace Common.Readers
{
	/// <summary>
	/// Provides an interface for low level text/line readers - a 'reading source agnostic' base reader.  The concept 
	/// is that readers that implement this interface should know how to read and return text from a data source - this 
	/// interface doesn't provide any guidance as to how often it is called, or what it actually returns.
	/// </summary>
	public interface IReader
	{
		/// <summary>
		/// Allows the use of the provided reader to open a target resource for reading.
		/// </summary>
		/// <returns>true upon successful connection to the target resource provided to the Reader, false otherwise</returns>
		bool Open();

		/// <summary> Provides the inverse operation of the connect() method; close the actual target resource. </summary>
        /// <returns>true upon successful connection to the target resource provided to the Reader, false otherwise</returns>
        bool Close();


		/// <summary> Handles cleanly aborting a read - terminating memory used or locks used, etc as we aren't able
		/// to finish the read.
		/// </summary>
		void Abort();

        /// <summary>
        /// Determines if the read is opened for reading or not
        /// </summary>
        /// <returns></returns>
        bool Opened();

        /// <summary>
        /// Determines if the read is closed
        /// </summary>
        /// <returns></returns>
        bool Closed();
	}
}

namespace Common.Writers
{
	/// <summary>Provides an interface for low level text/line writers</summary>
	public interface IWriter
	{
		/// <summary>
		/// Makes this writer do its job, but in 'create or replace' mode - 
		/// this overwrites the current target with the new target OR just attaches a new
		/// pen to the same drawing - whatever makes the most sense for the spoke
		/// </summary>
		void ResetOutput();

		/// <summary>Allows the use of the provided writer to open a target resource for writing.</summary>
		/// <returns>true upon successful connection to the target resource provided to the Writer, false otherwise</returns>
		bool Open();

		/// <summary>Provides the inverse operation of the connect() method; close the actual target resource.</summary>
		/// <returns>true upon successful closing of the resource, false otherwise </returns>
		bool Close();

		/// <summary> Handles cleanly aborting a writes - terminating memory used or locks used, etc as we aren't able
		/// to finish the write.
		/// </summary>
		void Abort();

		/// <summary>
		/// Flushes all known 'outputs' of this writer
		/// </summary>
		void Flush();

        /// <summary>
        /// Determines if the write is opened for writeing or not
        /// </summary>
        /// <returns></returns>
        bool Opened();

        /// <summary>
        /// Determines if the write is closed
        /// </summary>
        /// <returns></returns>
        bool Closed();
	}
}

using System;

namespace CommonData.Exceptions
{
	/// <summary>
	/// When a database Insert fails to affect the right number of rows.
	/// </summary>
	public class InsertFailedException : Exception
	{
		/// <summary>
		/// Constructor sets the message.
		/// </summary>
		/// <param name="rowsActuallyAffected">The number of rows that were actually affected.</param>
		public InsertFailedException(int rowsActuallyAffected) : base ("INSERT FAILED (" + rowsActuallyAffected + " rows affected)")
		{
		}
	}
}

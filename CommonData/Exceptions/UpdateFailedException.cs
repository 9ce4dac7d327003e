using System;

namespace CommonData.Exceptions
{
	/// <summary>
	/// When a database update fails to affect the right number of rows.
	/// </summary>
	public class UpdateFailedException : Exception
	{
		/// <summary>
		/// Constructor sets the message.
		/// </summary>
		/// <param name="rowsActuallyAffected">The number of rows that were actually affected.</param>
		public UpdateFailedException(int rowsActuallyAffected) : base ("UPDATE FAILED (" + rowsActuallyAffected + " rows affected)")
		{
		}
	}
}

using System;

namespace Common.Exceptions
{
	/// <summary>
	/// Invalid user exception.
	/// </summary>
	public class InvalidUserException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public InvalidUserException() : base("User not authorized to utilize this service.") { }
	}
}

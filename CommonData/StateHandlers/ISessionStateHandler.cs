using System;

namespace CommonData.StateHandlers
{
	/// <summary>
	/// Represents a ISession State.
	/// </summary>
	public interface ISessionStateHandler
	{
		/// <summary>
		/// Sets a Session Object.
		/// </summary>
		/// <param name="name">The Name of the Session Object.</param>
		/// <param name="obj">The Session Object (can be null to clear it).</param>
		void SetSessionObject(string name, object obj);
		/// <summary>
		/// Gets a Session Object.
		/// </summary>
		/// <param name="name">The Name of the Session Object.</param>
		/// <returns>The object, or null if not found.</returns>
		object GetSessionObject(string name);
		/// <summary>
		/// Removes a Session Object.
		/// </summary>
		/// <param name="name">The Name of the Session Object.</param>
		void RemoveSessionObject(string name);
	}
}

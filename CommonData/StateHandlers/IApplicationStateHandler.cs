namespace CommonData.StateHandlers
{
	/// <summary>
	/// Represents a StateHandler for an Application.
	/// </summary>
	public interface IApplicationStateHandler
	{
		/// <summary>
		/// Sets a Application Object.
		/// </summary>
		/// <param name="name">The Name of the Application Object.</param>
		/// <param name="obj">The Application Object (can be null to clear it).</param>
		void SetApplicationObject(string name, object obj);
		/// <summary>
		/// Gets a Application Object.
		/// </summary>
		/// <param name="name">The Name of the Application Object.</param>
		/// <returns>The object, or null if not found.</returns>
		object GetApplicationObject(string name);
		/// <summary>
		/// Removes a Application Object.
		/// </summary>
		/// <param name="name">The Name of the Application Object.</param>
		void RemoveApplicationObject(string name);
	}
}

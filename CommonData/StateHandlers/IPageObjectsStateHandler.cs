using System;

namespace CommonData.StateHandlers
{
	/// <summary>
	/// Represents a IPageObjects State.
	/// </summary>
	public interface IPageObjectsStateHandler
	{
		/// <summary>
		/// Sets a Page Object.
		/// </summary>
		/// <param name="name">The Name of the Page Object.</param>
		/// <param name="obj">The Page Object (can be null to clear it).</param>
		void SetPageObject(string name, object obj);
		/// <summary>
		/// Gets a Page Object.
		/// </summary>
		/// <param name="name">The Name of the Page Object.</param>
		/// <returns>The object, or null if not found.</returns>
		object GetPageObject(string name);
		/// <summary>
		/// Removes a Page Object.
		/// </summary>
		/// <param name="name">The Name of the Page Object.</param>
		void RemovePageObject(string name);
	}
}

using System;

namespace CommonData.StateHandlers
{
	/// <summary>
	/// Represents a IViewState State.
	/// </summary>
	public interface IViewStateStateHandler
	{
		/// <summary>
		/// Sets a ViewState Object.
		/// </summary>
		/// <param name="name">The Name of the ViewState Object.</param>
		/// <param name="obj">The ViewState Object (can be null to clear it).</param>
		void SetViewStateObject(string name, object obj);
		/// <summary>
		/// Gets a ViewState Object.
		/// </summary>
		/// <param name="name">The Name of the ViewState Object.</param>
		/// <returns>The object, or null if not found.</returns>
		object GetViewStateObject(string name);
		/// <summary>
		/// Removes a ViewState Object.
		/// </summary>
		/// <param name="name">The Name of the ViewState Object.</param>
		void RemoveViewStateObject(string name);
	}
}

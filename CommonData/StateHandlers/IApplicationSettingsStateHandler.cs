namespace CommonData.StateHandlers
{
	/// <summary>
	/// Represents a IApplicationSettings State.
	/// </summary>
	public interface IApplicationSettingsStateHandler
	{
		/// <summary>
		/// Gets an IApplicationSettings Property.
		/// </summary>
		/// <param name="propertyName">The Name of the Property.</param>
		/// <returns>The property object, or null if not found.</returns>
		string GetAppSettingsProperty(string propertyName);
	}
}

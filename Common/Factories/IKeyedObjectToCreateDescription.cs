namespace Common.Factories
{
	/// <summary>
	/// Describes how to create an object that is identified by a key
	/// </summary>
	public interface IKeyedObjectToCreateDescription : IObjectToCreateDescription
	{
		/// <summary>
		/// Provides the key to use for this object
		/// </summary>
		/// <returns>the key to use for this object</returns>
		object GetKey();
	}
}

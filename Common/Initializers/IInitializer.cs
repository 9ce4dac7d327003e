namespace Common.Initializers
{
	/// <summary>Provides and interface for all initializers</summary>
	public interface IInitializer
	{
		/// <summary>
		/// Initializes the runtime instance of the program 
		/// without which nothing will work correctly.
		/// </summary>
		/// <returns>true if successful, false otherwise</returns>
		bool Initialize();
	}
}

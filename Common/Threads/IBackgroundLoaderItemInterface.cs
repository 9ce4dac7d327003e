namespace Common.Threads
{
	/// <summary>
	/// Provides an interface for a thread to implement the loading 
	/// of data when static stuff isn't enough.
	/// </summary>
	public interface IBackgroundLoaderItemInterface
	{
		/// <summary>
		/// Handles the loading of data in a manner that the 
		/// thread is suited to handle.
		/// </summary>
		void Load();

		/// <summary>
		/// Returns the name of the object so that it can be resolved easily to the 
		/// user.
		/// </summary>
		/// <returns></returns>
		string GetName();
	}
}

using Common.BaseClasses;

namespace Common.Refreshers
{
	/// <summary>
	/// An interface of a method/class that provides a scheduler of refreshable methods/classes
	/// </summary>
	public interface IRefresher
	{
		/// <summary>
		/// Provides a class that can be refreshed the ability to schedule that refresh
		/// </summary>
		/// <param name="refreshableObject">an object that can be called when it needs to be refreshed</param>
		void Register(IRefreshable refreshableObject);
	}
}

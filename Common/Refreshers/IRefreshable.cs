using Common.BaseClasses;

namespace Common.Refreshers
{
	/// <summary>
	/// An interface of a method/class that can be refreshed.
	/// </summary>
	public interface IRefreshable
	{
		/// <summary>
		/// A method that can be refreshed - maybe this is called on regular timing, or 
		/// conditionally, but HOW that happens isn't mandated by this class.
		/// </summary>
		void RefreshDisplay();
	}
}

using System;

using Common.BaseClasses;

namespace CommonWin.Navigation
{
	/// <summary>
	/// Base class for items that react to being navigated to and from.
	/// </summary>
	public class NavigatedItemBase
		: BaseClass
		, INavigatedItem
		, IDisposable
	{
		#region constructors and initializers
		/// <summary>
		/// Protected: only subclasses can create instances, though the class is not abstract.
		/// </summary>
		protected NavigatedItemBase() : base()
		{
		}
		#endregion


		#region INavigatedItem
		/// <summary>
		/// Set control states to handle navigated state
		/// </summary>
		public virtual void NavigateTo()
		{
		}

		/// <summary>
		/// Handle state change associated with a finished navigation
		/// </summary>
		public virtual void NavigateFrom()
		{
		}
		#endregion


		#region IDisposable
		/// <summary>
		/// Empty here; subclasses that hold resources override it to release them.
		/// </summary>
		public virtual void Dispose()
		{
		}
		#endregion
	}
}

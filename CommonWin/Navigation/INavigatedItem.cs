/*
 * Disposable item with hooks for being navigated to and navigated away from.
 */
using System;

namespace CommonWin.Navigation {
	public interface INavigatedItem : IDisposable {
		void NavigateTo();
		void NavigateFrom();
   }
}

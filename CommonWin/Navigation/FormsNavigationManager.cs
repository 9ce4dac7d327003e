/*
 * A lazily created singleton that keeps a history list of navigated items and a current position
 * for back and forward movement. The static methods all delegate to that instance. Pushes are
 * recorded only while navigation is enabled, and disabling it clears the history. Moving calls
 * NavigateFrom on the current item and NavigateTo on the target, with recording switched off
 * during NavigateTo. Each change to the list or position raises the static
 * NavigationManagerAltered event.
 */
using System;

using Common.Logging;
using Common.Logging.Logs;
using Common.BaseClasses;
using Common.Util;

namespace CommonWin.Navigation
{
	public class FormsNavigationManager : BaseClass
	{
		#region Constructors

		protected FormsNavigationManager() { }

		#endregion // Constructors

		#region Singleton

		static FormsNavigationManager m_instance = null;

		protected static FormsNavigationManager Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new FormsNavigationManager();
				}
				return m_instance;
			}
		}		

		#endregion // Singleton

		#region Public interface

		public static bool Forward() { return FormsNavigationManager.Instance.GoForward(); }
		public static bool Back() { return FormsNavigationManager.Instance.GoBack(); }
		public static void GoTo(int position) { FormsNavigationManager.Instance.GoToNavigatedItemPosition(position); }

		public static void ClearAll() { FormsNavigationManager.Instance.ClearNavigatedItems(); }
		public static void Push(INavigatedItem ctl) { FormsNavigationManager.Instance.PushNavigatedControl(ctl); }

		public static void Enable() { FormsNavigationManager.Instance.EnableNavigation(true); }
		public static void Disable() { FormsNavigationManager.Instance.EnableNavigation(false); }

		public static bool CanGoForward() { return FormsNavigationManager.Instance.CanNavigateForward(); }
		public static bool CanGoBackward() { return FormsNavigationManager.Instance.CanNavigateBackward(); }

		public static INavigatedItem[] GetForwardList() { return FormsNavigationManager.Instance.GetForwardNavigatedItemList(); }
		public static INavigatedItem[] GetBackwardList() { return FormsNavigationManager.Instance.GetBackwardNavigatedItemList(); }

		#endregion // Public interface

		#region Implementation

		public bool GoForward()
		{
			bool hasMoved = false;
			// Moves only when an item follows the current one. With 3 items, position 1 moves to
			// 2, while position 2 logs and returns false.
			if(m_currentPosition < m_navigatedItems.Count-1)
			{
				INavigatedItem item = m_navigatedItems[m_currentPosition + 1];
				Dbg.Log(item, this, "GoForward", "No control at " + (m_currentPosition + 1));
				if(item != null)
				{
					// NavigateTo runs before the position changes, so NavigateFrom is called on
					// the item being left.
					NavigateTo((INavigatedItem)item);
					m_currentPosition++;
					NotifyNavigationManagerAltered();
					if(m_currentPosition < m_navigatedItems.Count) hasMoved = true;
				}
			}
			else Dbg.Log(this, "GoForward", "No forward position to go to");
			return hasMoved;
		}

		public bool GoBack()
		{
			bool hasMoved = false;
			// Position 0, which is also the value after clearing, cannot go back.
			if(m_currentPosition > 0)
			{
				INavigatedItem item = m_navigatedItems[m_currentPosition - 1];
				Dbg.Log(item, this, "GoBack", "No control at " + (m_currentPosition - 1));
				if(item != null)
				{
					NavigateTo((INavigatedItem)item);
					m_currentPosition--;
					NotifyNavigationManagerAltered();
					if(m_currentPosition >= 0) hasMoved = true;
				}
			}
			else Dbg.Log(this, "GoBack", "No back position to go to");
			return hasMoved;
		}

		protected void NavigateTo(INavigatedItem ctl)
		{
			Dbg.Log(ctl, this, "NavigateTo", "No control provided");
			if(ctl != null)
			{
				INavigatedItem currentControl = null;
				// Guards the empty list left by ClearNavigatedItems, where position 0 has no item.
				if(m_currentPosition < m_navigatedItems.Count)
				{
					currentControl = (INavigatedItem)m_navigatedItems[m_currentPosition];
				}
				if(currentControl != null)
				{
					currentControl.NavigateFrom();
				}
				bool enabled = m_enabled; // what the item does to show itself is no new step
				m_enabled = false;
				// Because recording is off, any Push the item makes while showing itself is
				// ignored and does not add a history entry.
				ctl.NavigateTo(); 
				m_enabled = enabled;
			}
		}

		public void GoToNavigatedItemPosition(int position)
		{
			// Out-of-range positions are ignored without raising the altered event.
			if(position >= 0 && position < m_navigatedItems.Count)
			{
				INavigatedItem control = (INavigatedItem)m_navigatedItems[position];
				NavigateTo(control);
				m_currentPosition = position;
				NotifyNavigationManagerAltered();
			}
		}

		public void ClearNavigatedItems()
		{
			m_navigatedItems.Clear();
			// The position returns to 0 even though the list is now empty.
			m_currentPosition = 0;
			NotifyNavigationManagerAltered();
		}

		public void PushNavigatedControl(INavigatedItem ctl)
		{
			// Recording is off by default, so Enable must be called before pushes are kept.
			if(m_enabled)
			{
				Dbg.Log(ctl, this, "PushNavigatedControl", "No control provided");
				if(ctl != null)
				{
					m_navigatedItems.Add(ctl);
					// The new item is always appended at the end, even after going back. For
					// example, with [A,B,C] at position 0, pushing D gives [A,B,C,D] at position
					// 3.
					m_currentPosition = m_navigatedItems.Count-1;
					NotifyNavigationManagerAltered();
				}
			}
		}

		protected void EnableNavigation(bool enableIt)
		{
			m_enabled = enableIt;
			if(!m_enabled)
			{
				// Disabling also empties the history and raises the altered event through
				// ClearNavigatedItems.
				ClearNavigatedItems();
			}
		}

		/// <summary>
		/// A static event: subscribers attach without an instance, and the sender passed is the
		/// singleton.
		/// </summary>
		public static event EventHandler NavigationManagerAltered;
		protected void NotifyNavigationManagerAltered()
		{
			if(NavigationManagerAltered != null)
			{
				NavigationManagerAltered(this, new EventArgs());
			}
		}

		protected bool CanNavigateForward()
		{
			bool canGoForward = false;
			if(m_currentPosition < m_navigatedItems.Count-1) canGoForward = true;
			return canGoForward;
		}

		protected bool CanNavigateBackward()
		{
			bool canGoBack = false;
			if(m_currentPosition > 0) canGoBack = true;
			return canGoBack;
		}

		public INavigatedItem[] GetForwardNavigatedItemList()
		{
			INavigatedItem[] list = null;
			// Returns null when nothing lies ahead; otherwise the nearest item comes first. At
			// position 1 of 4 items this gives items 2 then 3.
			for(int i=m_currentPosition+1; i < m_navigatedItems.Count; i++)
			{
				list = (INavigatedItem[])ArrayHelper.Append(list, m_navigatedItems[i], typeof(INavigatedItem));
			}
			return list;
		}

		public INavigatedItem[] GetBackwardNavigatedItemList()
		{
			INavigatedItem[] list = null;
			// Walks backwards so the nearest earlier item comes first. At position 2 this gives
			// items 1 then 0, and it returns null at position 0.
			for(int i=m_currentPosition-1; i >= 0; i--)
			{
				list = (INavigatedItem[])ArrayHelper.Append(list, m_navigatedItems[i], typeof(INavigatedItem));
			}
			return list;
		}
	
        #endregion // Implementation

		#region Attributes

		private INavigatedItemCollection m_navigatedItems = new INavigatedItemCollection();
		private bool m_enabled = false;
		private int m_currentPosition;

		#endregion
	}
}

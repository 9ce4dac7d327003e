/*
 * Runs a worker thread that calls RefreshDisplay on each registered IRefreshable in the order of
 * the shared collection. IsReadyToDoWork always returns true, so every work cycle refreshes. A
 * thread built as unique accepts one registration and throws on the next.
 */
using System;
using System.Threading;
using Common.BaseClasses;
using Common.Threads;
using Common.Util;
using Common.Logging;

namespace Common.Refreshers
{
	public class RefresherThread : WorkerThread, IRefresher
	{
		private bool m_unique;
		
		private RefreshableCollection m_refreshables = new RefreshableCollection();
	
		public RefresherThread(string name, ThreadPriority priority, int sleepTime, bool unique) : base(name, priority, sleepTime)
		{
			SetUnique(unique);
		}
	
		protected override bool  IsReadyToDoWork()
		{
			return true;
		}
		
		protected override void DoWork()
		{
			// The count is read once at the start of each pass, and a null slot is skipped rather
			// than called.
			for (int i = m_refreshables.Count, j = 0; j < i; j ++)
			{
				IRefreshable tempR = (IRefreshable)m_refreshables[j];
				Logs.Dbg.Log(tempR, this, "DoWork", "No IRefreshable at " + j);
				if (tempR != null)
				{
					tempR.RefreshDisplay();
				}
			}
		}
		
		protected void SetUnique(bool unique)
		{
			m_unique = unique;
		}
		
		public bool IsUnique()
		{
			return m_unique;
		}
		
		public void Register(IRefreshable refreshableObject)
		{
			Logs.Dbg.Log(refreshableObject, this, "Register", "No IRefreshable object provided");
			if (refreshableObject != null)
			{
				// When unique is set, a second non-null Register throws
				// RefresherThreadIsUniqueException. A null argument never throws and is never
				// stored.
				if (IsUnique() && m_refreshables.Count > 0)
				{
					throw(new RefresherThreadIsUniqueException(this));
				}
			
				m_refreshables.Add(refreshableObject);
			}
		}
	}
}

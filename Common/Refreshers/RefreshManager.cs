using System;
using System.Threading;

using Common.Logging;
using Common.Threads;

namespace Common.Refreshers
{
	/// <summary>
	/// Refresh manager - provides the interface for and maintains a list of refreshable objects.
	/// </summary>
	public class RefreshManager : BaseClasses.BaseClass
	{
		#region Members
		/// <summary>
		/// Indicates the base name of the refresher threads.
		/// </summary>
		private const string NAME_BASE = "REFRESHER";
		/// <summary>
		/// Counter of the number of threads that have been created to establish a unique name for
		/// the refresher thread.
		/// </summary>
		private static int m_nextThreadNumber = 1;
		#endregion

		#region Utility Methods
		/// <summary>
		/// Requests the auto-refresh to cache the object provided.
		/// </summary>
		/// <param name="refreshableObject">object to be refreshed when expect expiration.</param>
		/// <param name="uniqueRefresher">true if a new thread is going to be created; false if an existing
		/// thread will be used.</param>
		/// <param name="priority">thread priority to use.</param>
		/// <param name="sleepTime">sleep time in seconds.</param>
		public static void RegisterForRefreshing(IRefreshable refreshableObject, bool uniqueRefresher, ThreadPriority priority, int sleepTime)
		{
			Logs.Dbg.Log(refreshableObject, "RefreshManager", "RegisterForRefreshing", "No IRefreshable object provided");
			if (refreshableObject != null)
			{
				// Zero is accepted; only negative sleep times are rejected.
				if (sleepTime >= 0)
				{
					RefresherThread thrd = null;
					if (uniqueRefresher)
					{
						// A unique thread is never shared, because FindBestThread skips threads
						// marked unique.
						thrd = new RefresherThread(GetNextName(), priority, sleepTime, true);
					}
					else
					{
						thrd = FindBestThread(priority, sleepTime);
					}
					Logs.Dbg.Log(thrd, "RefreshManager", "RegisterForRefreshing", "No thread found or created");
					if (thrd != null)
					{
						thrd.Register(refreshableObject);
						// Registration with WorkerThreadManager happens for a reused thread as
						// well as a new one.
						WorkerThreadManager.Add(thrd);
					}
				}
				else
				{
					Logs.Dbg.Log("RefreshManager", "RegisterForRefreshing", "Bad sleep time: " + sleepTime);
				}
			}
		}

		/// <summary>
		/// Gets the next name for a refresher thread and updates the counter for the name calculation.
		/// </summary>
		/// <returns>string that is the next name for a refresher thread.</returns>
		protected static string GetNextName()
		{
			// Post-increment makes the first name "REFRESHER1", then "REFRESHER2". The counter
			// always holds the next unused number.
			int name = m_nextThreadNumber++;
			return NAME_BASE + name;
		}

		/// <summary>
		/// Iterates through the pool of refresher threads looking for a thread with the same priority
		/// and sleep time as the object being registered/cached.
		/// </summary>
		/// <param name="priority">thread priority.</param>
		/// <param name="sleepTime">sleep time.</param>
		/// <returns>refresher thread to maintain the refreshable object.</returns>
		private static RefresherThread FindBestThread(ThreadPriority priority, int sleepTime)
		{
			RefresherThread bestThread = null;
			// This scans every name issued so far, REFRESHER1 to REFRESHER(n-1). Names with no
			// thread in WorkerThreadManager, or whose thread is not a RefresherThread, are passed
			// over.
			for (int i = 1; i < m_nextThreadNumber; i++)
			{
				string name = NAME_BASE + i;
				WorkerThread thrd = WorkerThreadManager.GetThread(name);
				if ((thrd != null) && (thrd is RefresherThread))
				{
					RefresherThread rthread = (RefresherThread)thrd;
					if (rthread.IsUnique() == false)
					{
						if (rthread.Priority.Equals(priority))
						{
							if (rthread.SleepTime == sleepTime)
							{
								bestThread = rthread;
								// The first match wins, so the lowest-numbered compatible thread
								// is reused.
								break;
							}
						}
					}
				}
			}
			if (bestThread == null)
			{
				// No shared thread with this priority and sleep time exists, so a new shared one
				// is created and takes the next number.
				bestThread = new RefresherThread(GetNextName(), priority, sleepTime, false);
			}
			return bestThread;
		}
		#endregion
	}
}

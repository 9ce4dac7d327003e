/*
 * Tests the worker threads: named threads made and looked up through WorkerThreadManager, a
 * background loader that calls Load on its items, and refresher threads that call RefreshDisplay
 * again and again. Item plays both roles. Work happens on other threads, so the tests poll with
 * WaitFor and remove the threads they start in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Refreshers;
using Common.Threads;
using Xunit;

namespace Tests.Common
{
	public class ThreadTests
	{
		class Item : IBackgroundLoaderItemInterface, IRefreshable
		{
			/// <summary>
			/// Static and shared by every Item, so the loader test clears it first.
			/// </summary>
			public static List<string> Done = new List<string>();
			public int Refreshed;
			string m_name;
			public Item(string name) { m_name = name; }
			/// <summary>
			/// Locked because the loader thread adds while the test thread reads.
			/// </summary>
			public void Load() { lock (Done) Done.Add(m_name); }
			public string GetName() { return m_name; }
			public void RefreshDisplay() { Interlocked.Increment(ref Refreshed); }
		}

		static bool WaitFor(Func<bool> condition)
		{
			// Polls up to 100 times at 50 ms, about five seconds, and checks once more so a
			// condition met during the last sleep still counts.
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(50);
			return condition();
		}

		[Fact]
		public void ManagedBackgroundLoaderLoadsItemsInOrderUntilRemoved()
		{
			Item.Done.Clear();
			BackgroundLoaderWorkerThread loader = (BackgroundLoaderWorkerThread)WorkerThreadManager.GetThread(typeof(BackgroundLoaderWorkerThread), "loader");
			try
			{
				Assert.Same(loader, WorkerThreadManager.GetThread("loader"));
				// Asking for a type that is not a worker thread gives null rather than a thread.
				Assert.Null(WorkerThreadManager.GetThread(typeof(string), "other"));
				loader.Add(new IBackgroundLoaderItemInterface[] { new Item("first"), new Item("second") });
				Assert.True(WaitFor(() => Item.Done.Count == 2));
				// Items load in the order they were added.
				Assert.Equal(new[] { "first", "second" }, Item.Done);
			}
			finally { WorkerThreadManager.Remove("loader"); }
			Assert.Null(WorkerThreadManager.GetThread("loader"));
		}

		[Fact]
		public void SharedRefresherRefreshesEveryRegisteredObject()
		{
			Item a = new Item("a"), b = new Item("b");
			try
			{
				RefreshManager.RegisterForRefreshing(a, false, ThreadPriority.Normal, 20);
				RefreshManager.RegisterForRefreshing(b, false, ThreadPriority.Normal, 20);
				Assert.True(WaitFor(() => a.Refreshed > 2 && b.Refreshed > 2));
			}
			finally
			{
				// The shared refreshers' names are not handed back, so every name from
				// "REFRESHER1" to "REFRESHER19" is removed.
				for (int i = 1; i < 20; i++)
					WorkerThreadManager.Remove("REFRESHER" + i);
			}
		}

		[Fact]
		public void UniqueRefresherRefusesASecondObject()
		{
			RefresherThread unique = new RefresherThread("unique", ThreadPriority.Normal, 20, true);
			try
			{
				Item a = new Item("a");
				unique.Register(a);
				// A unique refresher takes one object: the second registration throws while the
				// first object keeps being refreshed.
				Assert.Throws<RefresherThreadIsUniqueException>(() => unique.Register(new Item("b")));
				Assert.True(WaitFor(() => a.Refreshed > 2));
			}
			finally { unique.Abort(); }
		}
	}
}

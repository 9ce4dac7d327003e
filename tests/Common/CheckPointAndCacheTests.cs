/*
 * Tests the checkpoint and cache base classes through small subclasses declared inside the tests.
 * In the checkpoint tests, text checkpoints remove strings from a shared list when undone, so the
 * list shows which ones ran and in what order. A serializable checkpoint snapshots an object and
 * writes the snapshot back into that same instance. In the cache tests, items carry an identity
 * and a cache mode and are stored in wrappers. The tests then check lookup by identity, removal by
 * mode and the cache's addition, deletion and retrieval counters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Caches;
using Common.CheckPoints;
using Xunit;

namespace Tests.Common
{
	public class CheckPointTests
	{
		// An editor's undo list: checkpoints are pushed as edits happen and undone last first.
		class UndoList : CheckPointSetBase
		{
			public UndoList() : base("edit") { }
			public void Add(ICheckPoint cp) { Push(cp); }
			public void UndoAll() { UnDo(); }
			public void UndoOne() { UnDoLast(); }
			public int Size { get { return Count(); } }
		}

		class TextCheckPoint : CheckPointBase
		{
			readonly List<string> m_log; readonly string m_text;
			public TextCheckPoint(List<string> log, string text) : base("type " + text) { m_log = log; m_text = text; }
			public override void UnDo() { m_log.Remove(m_text); }
		}

		/// <summary>
		/// The same keys "o" and "b" are written by GetObjectData and read by the protected
		/// constructor, so renaming one side alone would break the restore.
		/// </summary>
		[Serializable]
		class Account : ISerializable
		{
			public string Owner; public decimal Balance;
			public Account(string owner, decimal balance) { Owner = owner; Balance = balance; }
			protected Account(SerializationInfo info, StreamingContext context) { Owner = info.GetString("o"); Balance = info.GetDecimal("b"); }
			public void GetObjectData(SerializationInfo info, StreamingContext context) { info.AddValue("o", Owner); info.AddValue("b", Balance); }
		}

		[Fact]
		public void CheckPointSetUndoesLastFirst()
		{
			List<string> typed = new List<string> { "a", "b", "c" };
			UndoList undo = new UndoList();
			undo.Add(new TextCheckPoint(typed, "a"));
			undo.Add(new TextCheckPoint(typed, "b"));
			undo.Add(new TextCheckPoint(typed, "c"));
			// Pushing null leaves the size at 3, so the set is expected to ignore a null
			// checkpoint.
			undo.Add(null);
			Assert.Equal(3, undo.Size);
			// Only the last pushed checkpoint ("c") is undone, which leaves a and b.
			undo.UndoOne();
			Assert.Equal(new[] { "a", "b" }, typed);
			// The remaining b and a are undone, which empties the list.
			undo.UndoAll();
			Assert.Empty(typed);
			// Undoing one more on an empty set must not throw, and the size of 0 shows that undone
			// checkpoints leave the set.
			undo.UndoOne();
			Assert.Equal(0, undo.Size);
			Assert.Equal("type a", new TextCheckPoint(typed, "a").GetOperationName());
		}

		[Fact]
		public void SerializableCheckPointRestoresTheCallersObject()
		{
			Account account = new Account("ann", 10m);
			ISerializable obj = account;
			// The object is passed by ref and its state is captured here, so the later edits to
			// account do not reach the checkpoint.
			ISerializableCheckPoint cp = new ISerializableCheckPoint("deposit", ref obj);
			account.Balance = 99m;
			account.Owner = "bob";
			// The restore goes into the instance the caller still holds, which is why the asserts
			// read account and not a new object.
			cp.UnDo();
			Assert.Equal(10m, account.Balance);
			Assert.Equal("ann", account.Owner);
			Assert.Equal("deposit", cp.GetOperationName());
		}
	}

	public class CacheTests
	{
		class Item : ICacheable
		{
			readonly string m_id; readonly int m_mode;
			public Item(string id, int mode) { m_id = id; m_mode = mode; }
			public int GetCacheMode() { return m_mode; }
			public CacheIdentity GetCacheIdentity() { return new CacheIdentity(m_id); }
			public int CountOfRetrievals() { return 0; }
		}

		// A cache as a caller derives one: finds by identity and flushes by cache mode.
		class ItemCache : CacheBase
		{
			public ICacheable Find(string id)
			{
				IncrementRetrievalCount();
				return GetObject(new CacheIdentity(id));
			}
			public int CountWithMode(int mode)
			{
				CacheableItemWrapperCollection found = GetCollectionWithCacheMode(mode);
				// A null collection for a mode is counted as zero items.
				return found == null ? 0 : found.Count;
			}
			public void Flush(int mode) { GetCollection().RemoveAnyWithCacheMode(mode); }
		}

		[Fact]
		public void CacheFindsItemsByIdentityAndCountsItsWork()
		{
			ItemCache cache = new ItemCache();
			Item a = new Item("a", CacheBase.KEEP_IN_CACHE);
			cache.AddObject(new CacheableItemWrapper(a, "test-a"));
			cache.AddObject(new CacheableItemWrapper(new Item("b", CacheBase.CACHE_WHEN_CONVENIENT)));
			cache.AddObject(new CacheableItemWrapper(new Item("c", CacheBase.CACHE_WHEN_CONVENIENT)));

			Assert.Same(a, cache.Find("a"));
			Assert.Null(cache.Find("z"));
			// Only b and c use CACHE_WHEN_CONVENIENT, because a is KEEP_IN_CACHE.
			Assert.Equal(2, cache.CountWithMode(CacheBase.CACHE_WHEN_CONVENIENT));
			cache.RemoveObject(new CacheIdentity("b"));
			Assert.Null(cache.Find("b"));
			// Three were added and b was removed, which leaves 2, while the additions counter
			// keeps 3.
			Assert.Equal(2, cache.Count());
			Assert.Equal(3, cache.CountOfAdditions());
			Assert.Equal(1, cache.CountOfDeletions());
			Assert.Equal(3, cache.CountOfRetrievals());
			Assert.Equal("KEEP_IN_CACHE", cache.GetCacheModeString(CacheBase.KEEP_IN_CACHE));
			// A user mode with no name is shown as its number, so the expected "101" puts
			// USER_CACHE_MODES_BASE at 100.
			Assert.Equal("101", cache.GetCacheModeString(CacheBase.USER_CACHE_MODES_BASE + 1));
		}

		[Fact]
		public void WrapperCollectionFlushesByModeAndFindsByObject()
		{
			Item a = new Item("a", CacheBase.DONT_CACHE);
			Item b = new Item("b", CacheBase.KEEP_IN_CACHE);
			CacheableItemWrapperCollection items = new CacheableItemWrapperCollection();
			items.Add(a);
			items.Add(b, "test");
			items.Add(new Item("c", CacheBase.DONT_CACHE));
			Assert.Equal(1, items.IndexOf(b));
			Assert.Equal("test", items.GetWrapperAt(1).GetTestObject());
			// This removes a and c, which both use DONT_CACHE, and keeps only b.
			items.RemoveAnyWithCacheMode(CacheBase.DONT_CACHE);
			Assert.Single(items);
			Assert.True(items.Contains(b));
			Assert.False(items.Contains(a));
			items.Remove(b);
			Assert.Empty(items);
		}
	}
}

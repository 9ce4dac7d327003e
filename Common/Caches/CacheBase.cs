/*
 * Keeps cacheable items in a collection of wrappers and counts how many have been added and
 * removed. Items are looked up or removed by a CacheIdentity through a linear scan that asks the
 * identity whether each stored object is its own, or they are read by position. Subclasses reach
 * the raw collection, filter it by cache mode, and may override the virtual counters and the
 * mode-name lookup. Dump reports the collection together with the three counters.
 */
using System;

using Common.BaseClasses;
using Common.Logging.Logs;

namespace Common.Caches
{
	/// <summary>
	/// Summary description for CacheBase.
	/// </summary>
	public abstract class CacheBase : Common.BaseClasses.BaseClass
	{
		#region Definitions
		/// <summary>
		/// GetCacheModeString names only the three built-in modes; any other value, including
		/// CACHE_MODE_UNKNOWN and values from USER_CACHE_MODES_BASE up, comes back as its number
		/// unless a subclass overrides that method.
		/// </summary>
		public const int CACHE_MODE_UNKNOWN = 0;
		public const int DONT_CACHE			= 1;
		public const int KEEP_IN_CACHE		= 2;
		public const int CACHE_WHEN_CONVENIENT	= 3;
		public const int USER_CACHE_MODES_BASE = 100;
		#endregion

		#region Construction
		public CacheBase() : base()
		{
		}
		#endregion

		#region Fields
		/// <summary>
		/// The collection is created with the instance, yet every method still checks it for null
		/// and falls back to doing nothing, returning null or 0.
		/// </summary>
		private CacheableItemWrapperCollection m_collection = new CacheableItemWrapperCollection();
		#endregion

		#region Protected Organizational Exceptions
		#region Object Tracking
		// Add an object
		public void AddObject(CacheableItemWrapper obj)
		{
			Common.Logging.Logs.Dbg.Log(obj, this, "AddObject", "No object provided");
			// A null wrapper is only logged; no duplicate check is made here, and the addition
			// count rises for every non-null wrapper passed in.
			if (obj != null)
			{
				Common.Logging.Logs.Dbg.Log(m_collection, this, "AddObject", "No collection available");
				if (m_collection != null)
				{
					m_collection.Add(obj);
					IncrementAdditionCount();
				}
			}
		}

		// Remove an object
		protected void Remove(CacheableItemWrapper wrapper)
		{
			Common.Logging.Logs.Dbg.Log(wrapper, this, "Remove", "No wrapper provided");
			if (wrapper != null)
			{
				Common.Logging.Logs.Dbg.Log(m_collection, this, "Remove", "No collection available");
				if (m_collection != null)
				{
					m_collection.Remove(wrapper);
					// The deletion count rises after any call to the collection's Remove, whether
					// or not that wrapper was actually held.
					IncrementDeletionCount();
				}
			}
		}

		/// <summary>
		/// Scans positions 0 to Count()-1 and returns the first object the identity claims, or null
		/// when none matches or the identity is null.
		/// </summary>
		protected ICacheable GetObject(CacheIdentity identity)
		{
			ICacheable ret = null;

			Common.Logging.Logs.Dbg.Log(identity, this, "GetObject", "No object provided");
			if (identity != null)
			{
				Common.Logging.Logs.Dbg.Log(m_collection, this, "GetObject", "No collection available");
				if (m_collection != null)
				{
					int numObjs = Count();
					for(int oc=0; oc<numObjs; oc++)
					{
						ICacheable obj = m_collection.GetObjectAt(oc);
						Common.Logging.Logs.Dbg.Log(obj, this, "GetObject", "No object at " + oc);
						if ((obj != null) && (identity.IsMine(obj)))
						{
							ret = obj;
							break;
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Only the first object the identity claims is removed; further matches stay in the cache.
		/// </summary>
		public void RemoveObject(CacheIdentity identity)
		{
			Common.Logging.Logs.Dbg.Log(identity, this, "GetObject", "No object provided");
			if (identity != null)
			{
				Common.Logging.Logs.Dbg.Log(m_collection, this, "GetObject", "No collection available");
				if (m_collection != null)
				{
					int numObjs = Count();
					for(int oc=0; oc<numObjs; oc++)
					{
						ICacheable obj = m_collection.GetObjectAt(oc);
						Common.Logging.Logs.Dbg.Log(obj, this, "GetObject", "No object at " + oc);
						if ((obj != null) && (identity.IsMine(obj)))
						{
							// Now get the wrapper because we need to remove it
							CacheableItemWrapper wrapper = m_collection.GetWrapperAt(oc);
							Remove(wrapper);
							break;
						}
					}
				}
			}
		}
		#endregion

		#region Counts
		/// <summary>
		/// Returns 0 instead of failing when there is no collection.
		/// </summary>
		public int Count()
		{
			int count = 0;
			Common.Logging.Logs.Dbg.Log(m_collection, this, "Count", "No collection available");
			if (m_collection != null)
			{
				count = m_collection.Count;
			}
			return count;
		}
		#endregion

		#region Gets
		protected CacheableItemWrapperCollection GetCollection()
		{
			return m_collection;
		}
		protected CacheableItemWrapper GetWrapperAt(int position)
		{
			CacheableItemWrapper wrapper = null;

			// Only the upper bound is checked here; a position at or past Count() yields null.
			if (position < Count())
			{
				CacheableItemWrapperCollection coll = GetCollection();
				Common.Logging.Logs.Dbg.Log(coll, this, "GetWrapperAt", "No collection");
				if (coll != null)
				{
					wrapper = coll.GetWrapperAt(position);
				}
			}
			return wrapper;
		}

		/// <summary>
		/// Returns null when the position is past the end or the wrapper there is null.
		/// </summary>
		public ICacheable GetObjectAt(int position)
		{
			ICacheable obj = null;

			CacheableItemWrapper wrapper = GetWrapperAt(position);
			if (wrapper != null)
			{
				obj = wrapper.GetObject();
			}

			return obj;
		}

		protected object GetTestObjectAt(int position)
		{
			object obj = null;

			CacheableItemWrapper wrapper = GetWrapperAt(position);
			if (wrapper != null)
			{
				obj = wrapper.GetTestObject();
			}

			return obj;
		}

		/// <summary>
		/// Filtering by mode is left to the collection; the result is null only when there is no
		/// collection.
		/// </summary>
		protected CacheableItemWrapperCollection GetCollectionWithCacheMode(int cacheMode)
		{
			CacheableItemWrapperCollection target = null;

			Common.Logging.Logs.Dbg.Log(m_collection, this, "GetCollectionWithCacheMode", "No collection available");
			if (m_collection != null)
			{
				target = m_collection.GetCollectionWithCacheMode(cacheMode);
			}
			return target;
		}
		#endregion

		#region Counts
		/// <summary>
		/// The three counters grow for the life of the cache and nothing here resets them; the
		/// increments are virtual so a subclass can extend them.
		/// </summary>
		public int CountOfAdditions()
		{
			return m_additions;
		}
		protected virtual void IncrementAdditionCount()
		{
			m_additions++;
		}
		private int m_additions = 0;

		public int CountOfDeletions()
		{
			return m_deletions;
		}
		protected virtual void IncrementDeletionCount()
		{
			m_deletions++;
		}
		private int m_deletions = 0;

		public int CountOfRetrievals()
		{
			return m_retrievals;
		}
		protected virtual void IncrementRetrievalCount()
		{
			m_retrievals++;
		}
		private int m_retrievals = 0;
		#endregion

		#region Virtuals
		public virtual string GetCacheModeString(int cacheMode)
		{
			string ret = null;

			switch (cacheMode)
			{
				case CacheBase.CACHE_WHEN_CONVENIENT	: ret = "CACHE_WHEN_CONVENIENT";	break;
				case CacheBase.DONT_CACHE				: ret = "DONT_CACHE";				break;
				case CacheBase.KEEP_IN_CACHE			: ret = "KEEP_IN_CACHE";			break;
				default : ret = cacheMode.ToString(); break;
			}

			return ret;
		}
		#endregion
		#endregion

		#region Debugging
		//-----------------------------------------------------
		public override string Dump(Common.BaseClasses.Indentation indent, string prefix)
		{
			// Lines for the collection and the three counters are appended one indent level deeper
			// than the base dump.
			string dump = base.Dump(indent, prefix);

			indent.Indent();
				dump += Dump(indent, m_collection, "Collection");
				dump += Dump(indent, m_additions, "Additions");
				dump += Dump(indent, m_deletions, "Deletions");
				dump += Dump(indent, m_retrievals, "Retrievals");
			indent.UnIndent();

			return dump;
		}
		#endregion
	}
}

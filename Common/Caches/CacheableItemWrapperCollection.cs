/*
 * A typed list of CacheableItemWrapper entries, kept in the base collection's List, that can also
 * be searched by the ICacheable each wrapper holds. Lookups by ICacheable scan every wrapper,
 * unwrap it with GetObject and compare it with Equals; removal by ICacheable reuses that scan and
 * then calls RemoveAt. Cache-mode filtering reads each item's GetCacheMode and copies the matching
 * wrappers into a new collection, which RemoveAnyWithCacheMode then uses to drive removals from
 * this one. Null arguments are ignored by Insert and Remove, and Contains and IndexOf report them
 * as not found.
 */
using System;
using Common.Logging;
using Common.BaseClasses;

namespace Common.Caches
{
    public class CacheableItemWrapperCollection : BaseCollectionBase
    {
        // Constructors
        public CacheableItemWrapperCollection()
        {
        }

        public void Add(CacheableItemWrapper obj)
        {
            List.Add(obj);
        }

        public void Add(ICacheable obj)
        {
            Add(new CacheableItemWrapper(obj));
        }

        public void Add(ICacheable obj, object testObject)
        {
            Add(new CacheableItemWrapper(obj, testObject));
        }

        public bool Contains(CacheableItemWrapper obj)
        {
            bool output = false;

            if (obj != null)
            {
                output = (List.Contains(obj));
            }

            return output;
        }

        public bool Contains(ICacheable obj)
        {
            bool output = false;

            int index = IndexOf(obj);

            if (index >= 0)
            {
                output = true;
            }

            return output;
        }

        public int IndexOf(CacheableItemWrapper obj)
        {
            int output = -1;
            if (obj != null)
            {
                output = List.IndexOf(obj);
            }
            return output;
        }

        public int IndexOf(ICacheable obj)
        {
            int output = -1;

            if (obj != null)
            {
                int count = Count;
                // The loop has no break, so when several items are equal the last index wins: with
                // matches at 1 and 4 the result is 4, and Remove(ICacheable) therefore removes
                // only that last match.
                for (int index = 0; index < count; index++)
                {
                    CacheableItemWrapper wrapper = GetWrapperAt(index);

                    if (wrapper != null)
                    {
                        ICacheable item = wrapper.GetObject();
                        if (item != null)
                        {
                            // The comparison uses the argument's Equals override, with the stored
                            // item as the parameter.
                            if (obj.Equals(item))
                            {
                                output = index;
                            }
                        }
                    }
                }
            }

            return output;
        }

        public void Insert(int index, CacheableItemWrapper obj)
        {
            if (obj != null)
            {
                List.Insert(index, obj);
            }
        }

        public void Remove(CacheableItemWrapper obj)
        {
            if (obj != null)
            {
                List.Remove(obj);
            }
        }

        public void Remove(ICacheable obj)
        {
            if (obj != null)
            {
                int index = IndexOf(obj);

                if (index >= 0)
                {
                    RemoveAt(index);
                }
            }
        }

        public CacheableItemWrapper GetWrapperAt(int position)
        {
            // The index is not range-checked here, and every entry is cast to
            // CacheableItemWrapper.
            return (CacheableItemWrapper)List[position];
        }

        public ICacheable GetObjectAt(int position)
        {
            ICacheable output = null;

            CacheableItemWrapper wrapper = GetWrapperAt(position);

            if (wrapper != null)
            {
                output = wrapper.GetObject();
            }

            return output;
        }

        public int GetCacheModeAt(int position)
        {
            // A wrapper with no object reports mode 0, so a filter for mode 0 also picks up such
            // empty wrappers.
            int output = 0;

            ICacheable obj = GetObjectAt(position);
            if (obj != null)
            {
                output = obj.GetCacheMode();
            }

            return output;
        }

        public CacheableItemWrapperCollection GetCollectionWithCacheMode(int cacheMode)
        {
            // Stays null when nothing matches, so callers must test for null rather than for an
            // empty collection, as RemoveAnyWithCacheMode does.
            CacheableItemWrapperCollection collection = null;

            int count = Count;
            for (int index = 0; index < count; index++)
            {
                int mode = GetCacheModeAt(index);

                if (mode == cacheMode)
                {
                    CacheableItemWrapper wrapper = GetWrapperAt(index);

                    if (wrapper != null)
                    {
                        if (collection == null)
                        {
                            collection = new CacheableItemWrapperCollection();
                        }

                        collection.Add(wrapper);
                    }
                }
            }

            return collection;
        }

        public void RemoveAnyWithCacheMode(int cacheMode)
        {
            // Matches are gathered first and removed afterwards, so removals never shift the
            // indexes of a loop running over this collection.
            CacheableItemWrapperCollection collection = GetCollectionWithCacheMode(cacheMode);

            if (collection != null)
            {
                int count = collection.Count;

                for (int index = 0; index < count; index++)
                {
                    CacheableItemWrapper wrapper = collection.GetWrapperAt(index);

                    if (wrapper != null)
                    {
                        // Removes the first entry equal to the wrapper through List.Remove.
                        Remove(wrapper);
                    }
                }
            }
        }
    }
}

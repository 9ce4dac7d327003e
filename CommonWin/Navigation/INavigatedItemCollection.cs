/*
 * Strongly typed list of INavigatedItem objects built on BaseCollectionBase's inner List. Each
 * typed member forwards to that List, and the array Add skips null entries, so items added through
 * it are never null. ToArray copies the current items into a new array in list order.
 */
using System;

using Common;
using Common.Logging;
using Common.BaseClasses;

namespace CommonWin.Navigation
{
	/// <summary>
	/// Summary description for INavigatedItemCollection.
	/// </summary>
	public class INavigatedItemCollection : BaseCollectionBase
	{
		// ===============================================================
		#region Constructor(s)
		public INavigatedItemCollection()
		{
		}

		protected INavigatedItemCollection(params INavigatedItem[] objs)
		{
			// Items passed to this constructor go through the array Add, so null entries are
			// dropped.
			Add(objs);
		}
		#endregion Constructor(s)

		// ===============================================================
		#region Strong-typed implementation of List-members
		public void Add(INavigatedItem obj)
		{
			List.Add(obj);
		}

		/// <summary>
		/// Hides a base Add that takes an array; a null array adds nothing.
		/// </summary>
		public new void Add(INavigatedItem[] objs)
		{
			if (objs != null)
			{
				int nObjs = objs.Length;
				for (int i=0; i<nObjs; i++)
				{
					INavigatedItem obj = (INavigatedItem)objs[i];
					Logs.Dbg.Log(obj, this, "Add", "No object at " + i);
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}

		public new INavigatedItem this[int index]
		{
			// Get-only here; an index outside 0 to Count-1 fails in the inner List.
			get { return (INavigatedItem)List[index]; }
		}

		public int IndexOf(INavigatedItem obj)
		{
			return List.IndexOf(obj);
		}
		
		public void Insert(int index, INavigatedItem obj)
		{
			List.Insert(index, obj);
		}

		public void Remove(INavigatedItem obj)
		{
			List.Remove(obj);
		}

		public bool Contains(INavigatedItem obj)
		{
			return List.Contains(obj);
		}
		#endregion Strong-typed implementation of List-members

		public INavigatedItem[] ToArray()
		{
			// The array is sized to the current count, so an empty collection gives a zero-length
			// array.
			INavigatedItem[] array = new INavigatedItem[List.Count];
			List.CopyTo(array,0);
			return array;
		}
		// ===============================================================
	}

}

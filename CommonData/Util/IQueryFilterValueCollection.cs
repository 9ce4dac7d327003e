using System;
using Common.BaseClasses;
using Common.Logging.Logs;

namespace CommonData.Util
{
	/// <summary>
	/// A collection of IQueryFilter objects.
	/// </summary>
	public class IQueryFilterValueCollection : BaseCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IQueryFilterValueCollection"/> class.
		/// </summary>
		public IQueryFilterValueCollection()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="IQueryFilterValueCollection"/> class.
		/// </summary>
		/// <param name="objs">An array of objs to add to the new collection.</param>
		public IQueryFilterValueCollection(IQueryFilterValue[] objs)
		{
			// This uses the array overload, so null entries are skipped and a null array leaves
			// the collection empty.
			Add(objs);
		}

				/// <summary>
		/// Adds an IQueryFilter object to the end of the collection.
		/// </summary>
		/// <param name="obj">The IQueryFilter object to Add to the end of the collection.</param>
		public void Add(IQueryFilterValue obj)
		{
			// No null or duplicate check is made here; only the array overload drops null entries.
			List.Add(obj);
		}

		/// <summary>
		/// Adds an array of IQueryFilter objects to the end of the collection.
		/// </summary>
		/// <param name="objs">The array of IQueryFilter objects to Add to the end of the collection.</param>
		public void Add(IQueryFilterValue[] objs)
		{
			if (objs != null)
			{
				// The length is read once into i, and every slot is visited in order, so items
				// keep their array order.
				for (int i = objs.Length, j = 0; j < i; j++)
				{
					IQueryFilterValue obj = objs[j];
					Dbg.Log(obj, this, "Add", "No object at " + j);
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}

		/// <summary>
		/// Returns the index of a given IQueryFilter object in the collection.
		/// </summary>
		/// <param name="obj">The IQueryFilter objectto find in the collection.</param>
		/// <returns>The zero-based index of the IQueryFilter in the collection.</returns>
		public int IndexOf(IQueryFilterValue obj)
		{
			return List.IndexOf(obj);
		}

		/// <summary>
		/// Inserts an IQueryFilter objectinto the collection at a given location.
		/// </summary>
		/// <param name="index">The zero-based location in the collection to insert the IQueryFilter object.</param>
		/// <param name="obj">The IQueryFilter object to insert into the collection.</param>
		public void Insert(int index, IQueryFilterValue obj)
		{
			List.Insert(index, obj);
		}

		/// <summary>
		/// Removes the specified IQueryFilter object from the collection.
		/// </summary>
		/// <param name="obj">The IQueryFilter object to remove from the collection.</param>
		public void Remove(IQueryFilterValue obj)
		{
			List.Remove(obj);
		}

		/// <summary>
		/// Returns a value indicating whether a specified IQueryFilter object is in the collection.
		/// </summary>
		/// <param name="obj">The IQueryFilter object to check for in the collection.</param>
		/// <returns>True if the specified IQueryFilter object is in the collection, false otherwise.</returns>
		public bool Contains(IQueryFilterValue obj)
		{
			return List.Contains(obj);
		}

		/// <summary>
		/// Copies the items of the collection into a new array of IQueryFilter items.
		/// </summary>
		/// <returns>An array of IQueryFilter objects containing the copied items of the collection.</returns>
		public IQueryFilterValue[] ToArray()
		{
			// The array is sized to the current count, so an empty collection gives an empty array
			// rather than null; the items themselves are shared with the collection.
			IQueryFilterValue[] objs = new IQueryFilterValue[List.Count];
			List.CopyTo(objs, 0);
			return objs;
		}
	}
}

/*
 * Keeps a list of IScheduledEvent items. The bulk adds skip nulls and pass each item through the
 * virtual single-item Add, so an override sees every addition made that way. The single Add and
 * Insert store whatever they are given, null included.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;
namespace Common.Scheduling
{
	/// <summary>
	/// Summary description for IScheduledEventCollection.
	/// </summary>
	public class IScheduledEventCollection : BaseCollectionBase
	{
		public IScheduledEventCollection()
		{
		}
		/// <summary>
		/// Takes any number of events, e.g. new IScheduledEventCollection(a, b) adds a then b;
		/// nulls among them are skipped.
		/// </summary>
		public IScheduledEventCollection(params IScheduledEvent[]objs)
		{
			Add(objs);
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		public virtual void Add(IScheduledEvent obj)
		{
			// No null check here, unlike the array overload; a subclass that overrides this also
			// controls the bulk adds.
			List.Add(obj);
		}

		public void Add(IScheduledEvent [] objs)
		{
			if (objs != null)
			{
				int count = objs.Length;
				for (int i=0; i < count; i++)
				{
					IScheduledEvent obj = objs[ i ];
					Dbg.Log(obj, this, "Add", "No object at " + i.ToString() );
					// Nulls are skipped here, so only non-null events reach the single Add.
					if (obj != null)
					{
						Add(obj);
					}
				}
			}
		}
		public void Add(IScheduledEventCollection events)
		{
			// A null collection throws a NullReferenceException from ToArray.
			Add(events.ToArray());
		}

		public int IndexOf(IScheduledEvent obj)
		{
			return List.IndexOf( obj );
		}

		public void Insert(int index, IScheduledEvent obj)
		{
			List.Insert( index, obj );
		}

		public void Remove(IScheduledEvent obj)
		{
			List.Remove( obj );
		}

		public bool Contains(IScheduledEvent obj)
		{
			return List.Contains( obj );
		}

		public IScheduledEvent [] ToArray()
		{
			// The array matches the count at the time of the call and keeps list order.
			IScheduledEvent [] objs = new IScheduledEvent[ List.Count ];
			List.CopyTo( objs, 0 );
			
			return objs;
		}
	}
}

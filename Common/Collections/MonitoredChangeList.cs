/*
 * Wraps the base list so that each Add and each Remove that does not throw is recorded through
 * SetItemAdded and SetItemRemoved, and ItemAt returns null for any position outside 0 to Count -
 * 1.
 */
using System;
using Common.BaseClasses;

namespace Common.Collections
{
	/// <summary>
	/// Collection of arbitrary objects that records additions and removals
	/// </summary>
	public class MonitoredChangeList : MonitoredChangeCollectionBase
	{
		public MonitoredChangeList()
		{
		}

		public virtual int Add( Object obj )
		{
			SetItemAdded() ;

			return List.Add( obj ) ;
		}

		public virtual object ItemAt( int position )
		{
			object rc = null ;

			if ( (position >= 0) && (position < Count) )
			{
				rc = List[position] ; 
			}
			return rc ;
		}

		public virtual void Remove( Object obj )
		{
			if (obj != null)
			{
				try
				{
					List.Remove( obj );

					SetItemRemoved();
				}
				catch {}
			}
		}
	}
}

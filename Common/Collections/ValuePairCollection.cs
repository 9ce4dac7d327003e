using System;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Collections
{
	/// <summary>
	/// A collection acting as base class for all type-specific avlue-pair collections
	/// </summary>
	public class ValuePairCollection : HashtableBase
	{
		public ValuePairCollection()
		{
		}

		/// <summary>
		/// Constructor specifying an array of value pairs
		/// </summary>
		/// <param name="objs">Array of value pairs</param>
		public ValuePairCollection( ValuePair[] objs )
		{
			this.Add( objs );
		}

		/// <summary>
		/// Item indexer for the first item in each of the value pairs in the collection
		/// </summary>
		/// <param name="item1">The object to return the item for</param>
		/// <returns>The value pair instance for the given item [1])</returns>
		public ValuePair this[ object item1 ]
		{
			get
			{
				return ( ValuePair )base[ item1 ];
			}
		}

		/// <summary>
		/// Adds all of the specified <see cref="ValuePair"/> instances to the collection
		/// </summary>
		/// <param name="objs">Array of value pairs</param>
		public void Add( ValuePair[] objs )
		{
			if ( objs != null )
			{
				// A null array is ignored. Null elements are skipped by the single-pair Add.
				foreach ( ValuePair pair in objs )
				{
					this.Add( pair );
				}
			}
		}

		/// <summary>
		/// Adds a <see cref="ValuePair"/> instance to the collection
		/// </summary>
		/// <param name="pair">The value pair to add</param>
		public void Add( ValuePair pair )
		{
			if ( pair != null )
			{
				// Item1 is the hashtable key, so two pairs with equal Item1 cannot both be held. A
				// null pair is ignored.
				base.Add( pair.Item1, ( object )pair );
			}
		}

		/// <summary>
		/// Adds the specified item1 and item2 to the collection as a <see cref="ValuePair"/> instance
		/// </summary>
		/// <param name="item1">The object that will make up the first item in the value pair</param>
		/// <param name="item2">The object that will make up the second item in the value pair</param>
		public void Add ( object item1, object item2 )
		{
			// A null item1 is ignored, because it would become the key.
			if ( item1 != null )
			{
				ValuePair pair = new ValuePair( item1, item2 );
				this.Add( pair );
			}
		}

		/// <summary>
		/// Gets the values in the standard collection as an array of <see cref="ValuePair"/> instances
		/// </summary>
		/// <returns>An array of <see cref="ValuePair"/> instances</returns>
		public ValuePair[] ToArray()
		{
			// The order follows hashtable enumeration, not the order in which the pairs were
			// added.
			ValuePair[] array = new ValuePair[ this.Count ];
			this.Values.CopyTo( array, 0 );
			return array;
		}

		/// <summary>
		/// Gets the first item in all of the <see cref="ValuePair"/> instances in the collection
		/// </summary>
		/// <returns>The array of first items in each <see cref="ValuePair"/> instnace</returns>
		public object[] GetItem1s()
		{
			// The Item1 values are the keys, so this is just the key list.
			return HashtableHelper.GetKeys( this );
		}

		/// <summary>
		/// Gets a standard array of <see cref="ValuePair"/> instances from the collection
		/// </summary>
		/// <returns>The array of <see cref="ValuePair"/> instances</returns>
		public ValuePair[] GetObjects()
		{
			// Null when the helper returns null. Slots whose value is not a ValuePair stay null,
			// so indices match the helper's array.
			ValuePair[] pairsArray = null;
			object[] array = HashtableHelper.GetValues( this );
			if ( array != null )
			{
				pairsArray = new ValuePair[ array.Length ];
				for ( int index = 0, count = array.Length; index < count; ++index )
				{
					object obj = array[ index ];
					if ( Logs.Dbg.VerifiedClassTypeAndNonNull( this, "GetObjects", typeof( ValuePair ), obj, true ) )
					{
						pairsArray[ index ] = ( ValuePair )obj;
					}
				}
			}
			return pairsArray;
		}
	}
}

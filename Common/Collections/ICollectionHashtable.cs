using System;
using System.Collections;

namespace Common.Collections
{
	/// <summary>
	/// Container to hold ICollection collections, using type safety.
	/// </summary>
	public class ICollectionHashtable : Common.BaseClasses.HashtableBase
	{
		/// <summary>
		/// ctor
		/// </summary>
		public ICollectionHashtable()
		{
		} // end ctor

		/// <summary>
		/// Add an object to the hashtable
		/// </summary>
		/// <param name="key"></param>
		/// <param name="obj"></param>
		public virtual void Add(object key, object obj)
		{
			// Only non-null ICollection values are stored. A value that fails the check is dropped
			// without an exception.
			if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "Add", typeof(ICollection), obj, true ) )
			{
				base.Add (key, obj);
			} // end if
		} // end Add()

		/// <summary>
		/// Convert this object to an array of objects
		/// </summary>
		/// <returns></returns>
		public virtual ICollection[] ToArray()
		{
			// Values.CopyTo can fill an ICollection[] because Add admits nothing else. The order
			// follows hashtable enumeration, not insertion order.
			ICollection[] retVal = new ICollection[ this.Count ];
			Values.CopyTo ( retVal, 0 );
			return retVal;
		} // end ToArray()

		/// <summary>
		/// Get the list of keys within this object
		/// </summary>
		/// <returns></returns>
		public virtual object[] GetKeys()
		{
			return Common.Util.HashtableHelper.GetKeys ( this );
		} // end GetKeys()

		/// <summary>
		/// Get the list of values within this object
		/// </summary>
		/// <returns></returns>
		public virtual ICollection[] GetValues()
		{
			// Null when the helper returns null. Slots whose value fails the check stay null, so
			// indices still line up with the helper's array.
			ICollection[] retVal = null;
			object[] arrVals = Common.Util.HashtableHelper.GetValues ( this );
			if ( arrVals != null )
			{
				retVal = new ICollection [ arrVals.Length ];
				int count = arrVals.Length;
				for ( int i = 0; i < count; i++ )
				{
					object coll = arrVals[i];
					if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "GetValues", typeof(ICollection), coll, true ) )
					{
						retVal [ i ] = (ICollection) coll;
					} // end if
				}// end for

			} // end if

			return retVal;
		} // end GetValues()


	} // end class ICollectionHashtable
} // end namespace

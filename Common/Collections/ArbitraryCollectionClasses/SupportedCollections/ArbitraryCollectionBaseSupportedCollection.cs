using System;
using System.Collections;
using Common.Util;
using Common.BaseClasses;
using Common.Logging;

namespace Common.Collections.ArbitraryCollectionClasses.SupportedCollections
{
	/// <summary>
	/// The base class from which all supported collections are derived to operate on the
	/// collection class
	/// </summary>
	public class ArbitraryCollectionBaseSupportedCollection : Common.BaseClasses.BaseClass
	{
		/// <summary>
		/// The collection type this instance handles; while null, Supports always returns false.
		/// </summary>
		private Type m_supportedType = null;

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="typeOfCollection"></param>
		public ArbitraryCollectionBaseSupportedCollection ( Type typeOfCollection )
		{
			// A null type is still stored; the instance then supports nothing.
			Logs.Dbg.Log ( typeOfCollection, this, "Constructor", "Not supported type provided" );

			m_supportedType = typeOfCollection;
		} // end ctor

		#region Collection manipulators
		/// <summary>
		/// Get the enumerator for the collection
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public virtual IEnumerator GetEnumerator ( object collection )
		{
			// Null is returned for a null collection or one that is not IEnumerable, so callers
			// must check before iterating.
			IEnumerator retVal = null;
			Logs.Dbg.Log ( collection, this, "GetEnumerator", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IEnumerable )
				{
					IEnumerable enumerable = (IEnumerable) collection;
					retVal = enumerable.GetEnumerator ();
				} // end if
				else
					Logs.Dbg.Log ( this, "GetEnumerator", "The collection is not an IEnumerable object" );
			} // end if

			return retVal;
		} // end GetEnumerator()

		/// <summary>
		/// Indent and UnIndent are paired so the shared indenter leaves at the depth it came in
		/// with.
		/// </summary>
		public override string Dump ( Indentation indenter, string prefix )
		{
			string retVal = base.Dump ( indenter, prefix );

			indenter.Indent ();

			retVal += LoggingHelper.Dump ( indenter, m_supportedType, "Supported Type" );

			indenter.UnIndent ();

			return retVal;
		} // end Dump()

		#endregion
		#region Collection type tests
		/// <summary>
		/// Check to see if this can support the object type
		/// </summary>
		/// <param name="typeToSupport"></param>
		/// <returns></returns>
		public virtual bool Supports ( Type typeToSupport )
		{
			bool retVal = false;
			Logs.Dbg.Log ( m_supportedType, this, "Supports", "Not supported type found" );

			if ( m_supportedType != null )
			{
				// The requested type is passed first and the supported type second.
				if ( Common.Util.TypeHelper.IsTypeOf ( typeToSupport, m_supportedType ) )
					retVal = true;
			} // end if

			return retVal;
		} // end Support()
		#endregion
		#region ICollection methods
		/// <summary>
		/// Get the count of items in the collection
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public virtual int GetCount ( object collection )
		{
			// Zero is returned for an empty collection and also for null or non-ICollection input,
			// so zero does not prove the collection is empty.
			int retVal = 0;
			Logs.Dbg.Log ( collection, this, "GetCount", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is ICollection )
				{
					ICollection coll = (ICollection) collection;
					retVal = coll.Count;
				} // end if
				else
					Logs.Dbg.Log ( this, "GetCount", "The collection is not an ICollection object" );
			} // end if

			return retVal;
		} // end GetCount()

        /// <summary>
        /// Get the fixed size of items in the collection, 
        ///     if the collection is based on the IList or IDictionary interfaces
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public virtual bool IsFixedSize ( object collection )
        {
            // IList is tested before IDictionary, so a type implementing both answers as an IList.
            // False also covers null and unsupported input, so false does not prove the collection
            // can grow.
            bool retVal = false;
            Logs.Dbg.Log ( collection, this, "IsFixedSize", "No collection provided" );
            if ( collection != null )
            {
                if ( collection is IList )
                {
                    IList coll = (IList)collection;
                    retVal = coll.IsFixedSize;
                } // end if
                else if ( collection is IDictionary )
                {
                    IDictionary coll = (IDictionary)collection;
                    retVal = coll.IsFixedSize;
                } // end if
                else
                    Logs.Dbg.Log ( this, "IsFixedSize", "The collection is not an IList or IDictionary object" );
            } // end if

            return retVal;
        } // end IsFixedSize()

        /// <summary>
        /// Get the read only status of items in the collection, 
        ///     if the collection is based on the IList or IDictionary interfaces
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public virtual bool IsReadOnly ( object collection )
        {
            // False also covers null and unsupported input, so a false result does not prove the
            // collection is writable.
            bool retVal = false;
            Logs.Dbg.Log ( collection, this, "IsReadOnly", "No collection provided" );
            if ( collection != null )
            {
                if ( collection is IList )
                {
                    IList coll = (IList) collection;
                    retVal = coll.IsReadOnly;
                } // end if
                else if ( collection is IDictionary )
                {
                    IDictionary coll = (IDictionary)collection;
                    retVal = coll.IsReadOnly;
                } // end if
                else
                    Logs.Dbg.Log ( this, "IsReadOnly", "The collection is not an IList or IDictionary object" );
            } // end if

            return retVal;
        } // end IsReadOnly()

		/// <summary>
		/// Get the synchronized status of items in the collection, 
		///		if the collection is based on the ICollection interface
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public virtual bool IsSynchronized ( object collection )
		{
			// False also covers null and non-ICollection input.
			bool retVal = false;
			Logs.Dbg.Log ( collection, this, "IsSynchronized", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is ICollection )
				{
					ICollection coll = (ICollection) collection;
					retVal = coll.IsSynchronized;
				} // end if
				else
					Logs.Dbg.Log ( this, "IsSynchronized", "The collection is not an ICollection object" );
			} // end if

			return retVal;
		} // end IsSynchronized()

		/// <summary>
		/// Get the SyncRoot objedct for the collection, if the collection is based
		///		on the ICollection interface
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public virtual object SyncRoot ( object collection )
		{
			// Null for a null or non-ICollection argument, so check the result before locking on
			// it.
			object retVal = null;
			Logs.Dbg.Log ( collection, this, "SyncRoot", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is ICollection )
				{
					ICollection coll = (ICollection) collection;
					retVal = coll.SyncRoot;
				} // end if
				else
					Logs.Dbg.Log ( this, "SyncRoot", "The collection is not an ICollection object" );
			} // end if

			return retVal;
		} // end SyncRoot()
		#endregion
		#region Dictionary/list collection methods
		/// <summary>
		/// Add an object to the collection, if the collection is based on the IList
		///		interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public virtual int Add ( object collection, object val )
		{
			// -1 means nothing was added (null or non-IList collection); otherwise this is the
			// index IList.Add returns. Exceptions from a read-only or fixed-size list propagate.
			int retVal = -1;
			Logs.Dbg.Log ( collection, this, "Add", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					retVal = coll.Add ( val );
				} // end if
				else
					Logs.Dbg.Log ( this, "Add", "The collection is not an IList object" );
			} // end if

			return retVal;
		} // end Add()

		/// <summary>
		/// Get an index to an object within a collection based on an IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public virtual int IndexOf ( object collection, object val )
		{
			// -1 both when the value is absent and when the collection is null or not an IList.
			int retVal = -1;
			Logs.Dbg.Log ( collection, this, "IndexOf", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					retVal = coll.IndexOf ( val );
				} // end if
				else
					Logs.Dbg.Log ( this, "IndexOf", "The collection is not an IList object" );
			} // end if

			return retVal;
		} // end IndexOf()

		/// <summary>
		/// Check to see if the object is contained in the collection, if it is a
		/// collection based on the IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public virtual bool Contains ( object collection, object val )
		{
			// False also when the collection is null or not an IList.
			bool retVal = false;
			Logs.Dbg.Log ( collection, this, "Contains", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					retVal = coll.Contains ( val );
				} // end if
				else
					Logs.Dbg.Log ( this, "Contains", "The collection is not an IList object" );
			} // end if

			return retVal;
		} // end Contains()

		/// <summary>
		/// Insert an object into the collection at a location, if the collection is
		/// based on the IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="index"></param>
		/// <param name="val"></param>
		public virtual void Insert ( object collection, int index, object val )
		{
			// Unsupported collections are skipped without an exception; an out-of-range index
			// reaches IList.Insert, which throws.
			Logs.Dbg.Log ( collection, this, "Insert", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll.Insert ( index, val );
				} // end if
				else
					Logs.Dbg.Log ( this, "Insert", "The collection is not an IList object" );
			} // end if
		} // end Insert()

		/// <summary>
		/// Clear all the objects from the collection, if the collection is based
		///		on the IList interface
		/// </summary>
		/// <param name="collection"></param>
		public virtual void Clear ( object collection )
		{
			// Only IList collections are cleared; an IDictionary passed here is left as it is.
			Logs.Dbg.Log ( collection, this, "Clear", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll.Clear ();
				} // end if
				else
					Logs.Dbg.Log ( this, "Clear", "The collection is not an IList object" );
			} // end if
		} // end Clear()

		/// <summary>
		/// Remove this object from the collection, if the collection is based on
		/// the IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="val"></param>
		public virtual void Remove ( object collection, object val )
		{
			// A value not in the list leaves it unchanged.
			Logs.Dbg.Log ( collection, this, "Remove", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll.Remove ( val );
				} // end if
				else
					Logs.Dbg.Log ( this, "Remove", "The collection is not an IList object" );
			} // end if
		} // end Remove()

		/// <summary>
		/// Remove the object at this location from the collection, if the collection is
		/// based on the IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="index"></param>
		public virtual void RemoveAt ( object collection, int index )
		{
			// An out-of-range index reaches IList.RemoveAt, which throws.
			Logs.Dbg.Log ( collection, this, "RemoveAt", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll.RemoveAt ( index );
				} // end if
				else
					Logs.Dbg.Log ( this, "RemoveAt", "The collection is not an IList object" );
			} // end if
		} // end RemoveAt()

		/// <summary>
		/// Copy the contents to an array object at the index, if the collection is
		/// based on the IList interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public virtual void CopyTo ( object collection, System.Array array, int index )
		{
			// The array needs room for every item from index onward, or IList.CopyTo throws.
			Logs.Dbg.Log ( collection, this, "CopyTo", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll.CopyTo ( array, index );
				} // end if
				else
					Logs.Dbg.Log ( this, "CopyTo", "The collection is not an IList object" );
			} // end if
		} // end CopyTo()

		/// <summary>
		/// Get the item at the index, if the collection is based on the IList 
		/// interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual object GetObjectAt ( object collection, int index )
		{
			// Null is also returned for unsupported collections, so it cannot be told apart from a
			// stored null item.
			object retVal = null;
			Logs.Dbg.Log ( collection, this, "GetObjectAt", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					retVal = coll [ index ];
				} // end if
				else
					Logs.Dbg.Log ( this, "GetObjectAt", "The collection is not an IList object" );
			} // end if

			return retVal;
		} // end GetObjectAt()

		/// <summary>
		/// Set the item at the index, if the collection is based on the IList 
		/// interface
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="theObjectToSet"></param>
		/// <param name="index"></param>
		public virtual void SetObjectAt ( object collection, object theObjectToSet, int index )
		{
			// Note the argument order: value before index, the reverse of Insert.
			Logs.Dbg.Log ( collection, this, "SetObjectAt", "No collection provided" );
			if ( collection != null )
			{
				if ( collection is IList )
				{
					IList coll = (IList) collection;
					coll [ index ] = theObjectToSet;
				} // end if
				else
					Logs.Dbg.Log ( this, "SetObjectAt", "The collection is not an IList object" );
			} // end if
		} // end SetObjectAt()
		#endregion
	} // end class ArbitraryCollectionBaseSupportedCollection
} // end namespace

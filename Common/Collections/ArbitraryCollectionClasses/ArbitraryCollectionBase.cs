using System;
using System.Collections;
using Common.Logging;
using Common.Collections.ArbitraryCollectionClasses.SupportedCollections;
using Common.Util;
using Common.BaseClasses;

namespace Common.Collections.ArbitraryCollectionClasses
{
	/// <summary>
	/// Summary description for ArbitraryCollectionBase.
	/// </summary>
	public abstract class ArbitraryCollectionBase : BaseClass, IList
	{
		//
		// Default supported collections
		//
		private static ArbitraryCollectionBaseSupportedCollection[] DEFAULT_SUPPORTED_COLLECTIONS = new ArbitraryCollectionBaseSupportedCollection[]
		{
			new ArbitraryCollectionBaseSupportedCollection( typeof(IList) ),
			new ArbitraryCollectionBaseSupportedCollection( typeof(ICollection) ),
		};


		// Holds the collection we will be managing, you will need a reference for this instance
		private object m_collection;

		// Maintains an array of support objects that are to be use in this instance
		private ArbitraryCollectionBaseSupportedCollection[] m_supportedCollections;

		// Flag to indicate if we support the collection
		private bool m_isSupported = false;

		// Support object for the collection
		private ArbitraryCollectionBaseSupportedCollection m_support = null;

		/// <summary>
		/// Constructor nice for binding to a collection
		/// </summary>
		/// <param name="collection"></param>
		protected ArbitraryCollectionBase(Object collection)
		{
			this.Add( DEFAULT_SUPPORTED_COLLECTIONS );
			this.SetCollection( collection );
		}

		/// <summary>
		/// A little more involved constructor.
		/// Builds the collection object and then adds the collections that are supported
		/// to the instance's supporting objects list array
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="supportedCollections"></param>
		protected ArbitraryCollectionBase( Object collection, ArbitraryCollectionBaseSupportedCollection[] supportedCollections )
		{
			this.Add( supportedCollections );
			this.Add( DEFAULT_SUPPORTED_COLLECTIONS );
			this.SetCollection( collection );
		}

		/// <summary>
		/// Get the number of elements in this collection
		/// </summary>
		public virtual int Count
		{
			get
			{
				int count = 0;
				Logs.Dbg.Log(m_isSupported, this, "Count", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					count = m_support.GetCount(m_collection);
				}
				return count;
			}
		}

		/// <summary>
		/// Get the object stored in at the specified index
		/// </summary>
		public virtual Object this[ int index ]
		{
			get
			{
				Object result = null;
				Logs.Dbg.Log(m_isSupported, this, "this[index]", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					result = m_support.GetObjectAt(m_collection, index);
				}
				return result;
			}
			set
			{
				Logs.Dbg.Log(m_isSupported, this, "this[index]", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					m_support.SetObjectAt(m_collection, value, index);
				}
			}
		}

		/// <summary>
		/// Checks to see if we can change the storage space, should be used reading
		/// </summary>
		public virtual bool IsFixedSize
		{
			get
			{
				bool isFixed = false;
				Logs.Dbg.Log(m_isSupported, this, "IsFixedSize", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					isFixed = m_support.IsFixedSize(m_collection);
				}
				return isFixed;
			}
		}
		
		/// <summary>
		/// Check to see if this instance of collection can change
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				bool isReadOnly = false;
				Logs.Dbg.Log(m_isSupported, this, "IsReadOnly", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					isReadOnly = m_support.IsReadOnly(m_collection);
				}
				return isReadOnly;
			}
		}
		
		/// <summary>
		/// Check to see if the collection is thread safe
		/// </summary>
		public virtual bool IsSynchronized
		{
			get
			{
				bool isSync = false;
				Logs.Dbg.Log(m_isSupported, this, "IsSynchronized", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );				
				if ( m_isSupported )
				{
					isSync = m_support.IsSynchronized(m_collection);
				}
				return isSync;
			}
		}

		/// <summary>
		/// Object used to interlock/protect state inside the instance of the collection
		/// </summary>
		public virtual Object SyncRoot
		{
			get
			{
				Object syncRoot = null;
				Logs.Dbg.Log(m_isSupported, this, "SyncRoot", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
				if ( m_isSupported )
				{
					syncRoot = m_support.SyncRoot(m_collection);
				}
				return syncRoot;
			}
		}

		/// <summary>
		/// Method to add an array of supported objects
		/// </summary>
		/// <param name="colls">Object that knows how to support a collection</param>
		protected void Add( ArbitraryCollectionBaseSupportedCollection[] colls )
		{
			m_supportedCollections = (ArbitraryCollectionBaseSupportedCollection[]) ArrayHelper.Append( m_supportedCollections, colls, typeof(ArbitraryCollectionBaseSupportedCollection) );
		}

		/// <summary>
		/// Bind the managed collection to this instance
		/// </summary>
		/// <param name="collection">Collection to manage</param>
		protected void SetCollection( Object collection )
		{
			ArbitraryCollectionBaseSupportedCollection support = GetSupportObjectFor( collection );
			Logs.Dbg.Log( support, this, "SetCollection", "No support for the specified collection" );
			if ( support != null )
			{
				m_isSupported = true;
				m_support = support;
			}
			else
			{
				// We don't support the collection
				m_isSupported = false;
				m_support = null;
			}
			m_collection = collection;
		}

		/// <summary>
		/// Find the support object associated with this collection
		/// </summary>
		/// <param name="collection">Collection object that needs to be examined for support</param>
		/// <returns>Support object representing</returns>
		protected virtual ArbitraryCollectionBaseSupportedCollection GetSupportObjectFor( Object collection )
		{
			ArbitraryCollectionBaseSupportedCollection result = null;

			Logs.Dbg.Log( collection, this, "GetSupportObjectFor", "No collection provided" );
			if ( collection != null )
			{
				// See if we have any support objects
				if ( !HelperClassBase.EmptyArray( m_supportedCollections ) )
				{
					// Traverse them one by one
					int count = m_supportedCollections.Length;
					for( int index = 0 ; index < count ; index++ )
					{
						ArbitraryCollectionBaseSupportedCollection support = m_supportedCollections[index];
						Logs.Dbg.Log(support, this, "GetSupportObjectFor", "No support object found at "+index );
						if ( support != null )
						{
							// Check if we support this collection
							if ( support.Supports( collection.GetType() ) )
							{
								// We found our help; set it and bail the loop
								result = support;
								break;
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log( this, "GetSupportObjectFor", "No support objects found in the set" );
				}
			}

			return result;
		}

		/// <summary>
		/// Method to add objects to the current collection
		/// </summary>
		/// <param name="val">Object to add to the collection</param>
		/// <returns>Location in the collection where the object was added</returns>
		public virtual int Add( Object val )
		{
			int result = -1;
			Logs.Dbg.Log(m_isSupported, this, "Add", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				result = m_support.Add(m_collection, val);
			}
			return result;
		}

		/// <summary>
		/// Wipe the collection
		/// </summary>
		public virtual void Clear()
		{
			Logs.Dbg.Log(m_isSupported, this, "Clear", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				m_support.Clear(m_collection);
			}
		}

		/// <summary>
		/// Find an object in the managed collection
		/// </summary>
		/// <param name="val">Object to find</param>
		/// <returns>True if found, else false</returns>
		public virtual bool Contains(Object val)
		{
			bool contains = false;
			Logs.Dbg.Log(m_isSupported, this, "Contains", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );			
			if ( m_isSupported )
			{
				contains = m_support.Contains(m_collection, val);
			}
			return contains;
		}

		/// <summary>
		/// Find the index of an object in the managed collection
		/// </summary>
		/// <param name="val">Val to find the index of</param>
		/// <returns>-1 if not found, else the index</returns>
		public virtual int IndexOf(Object val)
		{
			int index = -1;
			Logs.Dbg.Log(m_isSupported, this, "IndexOf", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				index = m_support.IndexOf(m_collection, val);
			}
			return index;
		}

		/// <summary>
		/// Provide a mechanism to insert at specific points in the collection
		/// </summary>
		/// <param name="index">Index of where to insert the new element</param>
		/// <param name="val">Object to insert</param>
		public virtual void Insert(int index, Object val)
		{
			Logs.Dbg.Log(m_isSupported, this, "Insert", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );			
			if ( m_isSupported )
			{
				m_support.Insert(m_collection, index, val);
			}
		}

		/// <summary>
		/// Provide a mechanism to remove items from the collection.
		/// First find it, then remove it
		/// </summary>
		/// <param name="val">Object to remove from the collection</param>
		public virtual void Remove(Object val)
		{
			Logs.Dbg.Log(m_isSupported, this, "Remove", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				m_support.Remove(m_collection, val);
			}
		}

		/// <summary>
		/// Remove an item at a specific location
		/// </summary>
		/// <param name="index">Location of the item to remove</param>
		public virtual void RemoveAt(int index)
		{
			Logs.Dbg.Log(m_isSupported, this, "RemoveAt", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				m_support.RemoveAt(m_collection, index);
			}
		}

		/// <summary>
		/// Copy everything in the collection into an array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public virtual void CopyTo(Array array, int index)
		{
			Logs.Dbg.Log(m_isSupported, this, "CopyTo", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );			
			if ( m_isSupported )
			{
				m_support.CopyTo(m_collection, array, index);
			}
		}

		/// <summary>
		/// Give me an object that I can walk the collection with
		/// </summary>
		/// <returns></returns>
		public virtual IEnumerator GetEnumerator()
		{
			IEnumerator enumer = null;
			Logs.Dbg.Log(m_isSupported, this, "GetEnumerator", "No support available for the '"+HelperClassBase.ShortClassName(m_collection)+"' type of collection" );
			if ( m_isSupported )
			{
				enumer = m_support.GetEnumerator( m_collection );
			}
			return enumer;
		}
		
		/// <summary>
		/// Dump a textual representation of the state of this object
		/// </summary>
		/// <param name="indenter">Indentation control to use during the dump for nesting</param>
		/// <param name="prefix">Any labeling to put in front of the dump string to identify it in logs ( optional, pass null )</param>
		/// <returns>A textual representation of the state of the object</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string output = base.Dump(indenter, prefix);
			indenter.Indent();
			output += LoggingHelper.Dump( indenter, m_collection, "Collection" );
			output += LoggingHelper.Dump( indenter, m_isSupported, "Collection is Supported" );
			output += LoggingHelper.Dump( indenter, m_supportedCollections, "Supported Collections" );
			output += LoggingHelper.Dump( indenter, m_support, "Support Object" );
			indenter.UnIndent();
			return output;
		}
	}
}

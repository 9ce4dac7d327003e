using System;
using Common.Logging.Logs;
using Common.BaseClasses;

namespace Common.Initializers
{
	/// <summary>
	/// Summary description for IInitializerCollection.
	/// </summary>
	public class IInitializerCollection : BaseCollectionBase, IInitializer
	{
		public IInitializerCollection()
		{
		}

		///////////////////////
		// IInitializer
		/// <summary>
		/// Perform the initialization
		/// </summary>
		/// <returns></returns>
		public bool Initialize()
		{
			// Every initializer runs even after one fails. The result is true only if all returned
			// true, and an empty collection gives true.
			bool result = true;

			int nInitializers = this.Count;
			for ( int i = 0; i < nInitializers; i++ )
			{
				// Runs in index order, so Insert controls the order initializers run in.
				IInitializer initer = (IInitializer)this[i];
				Dbg.Log( initer, this, "Initialize", "No initializer at " + i );
				if ( initer != null )
				{
					bool initResult = initer.Initialize();
					if ( !initResult )
					{
						result = initResult;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Add an initializer
		/// </summary>
		/// <param name="obj">The initializer to add</param>
		public void Add( IInitializer obj )
		{
			// Duplicates are allowed; an initializer added twice runs twice.
			List.Add( obj );
		}
		/// <summary>
		/// Add a list of initializers
		/// </summary>
		/// <param name="objs">The initializers to add</param>
		public void Add( IInitializer[] objs )
		{
			// A null array is ignored, and null entries are logged and skipped rather than stored.
			if ( objs != null )
			{
				int nObjs = objs.Length;
				for ( int i = 0; i < nObjs; i++ )
				{
					IInitializer newObj = objs[i];
					Dbg.Log( newObj, this, "Add", "No object at " + i );
					if ( newObj != null )
					{
						Add( newObj );
					}
				}
			}
		}
		/// <summary>
		/// Where a initializer is in the collection
		/// </summary>
		/// <param name="obj">The initializer to check</param>
		/// <returns>the index of it, or -1 if it's not in it</returns>
		public int IndexOf( IInitializer obj )
		{
			return List.IndexOf( obj );
		}
		/// <summary>
		/// Insert a initializer into the collection of initializers
		/// </summary>
		/// <param name="index">where to insert it</param>
		/// <param name="obj">The initializer to insert</param>
		public void Insert( int index, IInitializer obj )
		{
			List.Insert( index, obj );
		}
		/// <summary>
		/// Remove a initializer from the collection
		/// </summary>
		/// <param name="obj">The initializer to remove</param>
		public void Remove( IInitializer obj )
		{
			List.Remove( obj );
		}
		/// <summary>
		/// Check to see if a initializer is in the collection
		/// </summary>
		/// <param name="obj">The Initializer to check for</param>
		/// <returns>whether it is or not</returns>
		public bool Contains( IInitializer obj )
		{
			return List.Contains( obj );
		}
		/// <summary>
		/// Get an initializer array of the initializers in this collection
		/// </summary>
		/// <returns>The initializers as an array</returns>
		public IInitializer[] ToArray()
		{
			IInitializer[] result = new IInitializer[List.Count];
			List.CopyTo( result, 0 );
			return result;
		}
	}
}

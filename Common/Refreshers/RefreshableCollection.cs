namespace Common.Refreshers {
	/// <summary>
	/// Strongly typed collection of IRefreshable objects
	/// </summary>
	public class RefreshableCollection : Common.BaseClasses.BaseCollectionBase {
		
		/// <summary>
		/// Basic default constructor
		/// </summary>
		public RefreshableCollection() : base() { }

		/// <summary>
		/// Adds the specific object as indicated -- overrides the default
		/// method to ensure we have our specific object
		/// </summary>
		/// <param name="obj">Object to add</param>
		public void Add(IRefreshable obj) {
			// The IRefreshable parameter gives compile-time typing to callers of this overload
			// only.
			List.Add(obj);
		}
		
		/// <summary>
		/// Returns the index of the given IRefreshable object
		/// </summary>
		/// <param name="obj">IRefreshable object of interest</param>
		/// <returns>Index of the IRefreshable object or -1 if none found</returns>
		public int IndexOf(IRefreshable obj) {
			return List.IndexOf(obj);
		}
		
		/// <summary>
		/// Inserts the given IRefreshable object at the given 
		/// index
		/// </summary>
		/// <param name="index">Index to insert at</param>
		/// <param name="obj">IRefreshable object to insert</param>
		public void Insert(int index, IRefreshable obj) {
			// Index range checking is left to List.
			List.Insert(index, obj);
		}
		
		/// <summary>
		/// Removes the given IRefreshable object from the colleciton
		/// </summary>
		/// <param name="obj">IRefreshable object to remove</param>
		public void Remove(IRefreshable obj) {
			// Removal goes by List's equality comparison, so the first matching entry is removed.
			List.Remove(obj);
		}
		
		/// <summary>
		/// Determines if the given IRefreshable object id contained in 
		/// this collection
		/// </summary>
		/// <param name="obj">IRefreshable object of interest</param>
		/// <returns>TRUE if the object exists, FALSE if not</returns>
		public bool Contains(IRefreshable obj) {
			// Matching uses the same equality as IndexOf and Remove.
			return List.Contains(obj);
		}

	} // End RefreshableCollection
} // End Common.Refreshers

namespace Common.TextSubstituters {
	/// <summary>
	/// Strongly typed collection of ITextSubstitution objects
	/// </summary>
	public class ITextSubstitutionCollection : Common.BaseClasses.BaseCollectionBase {
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public ITextSubstitutionCollection() : base() {}
		
		/// <summary>
		/// Constructor which accepts an array of ITextSubstitution objects
		/// </summary>
		/// <param name="objs">Array of objects to insert into collection</param>
		protected ITextSubstitutionCollection(ITextSubstituter[] objs) {
			// A null array adds nothing.
			Add(objs);
		}

		
		/// <summary>
		/// Adds the object passed in
		/// </summary>
		/// <param name="obj">Object to add</param>
		public void Add(ITextSubstituter obj) {
			// Unlike the array overload, this adds null entries as given.
			List.Add(obj);
		}
		
		/// <summary>
		/// Adds the objects passed in
		/// </summary>
		/// <param name="objs">Objects to add</param>
		public void Add(ITextSubstituter[] objs) {
			// Null elements are skipped, so the indices of the added items can differ from the
			// array's indices.
			if (objs != null) {
				// Walk all objects, adding each one specifically
				int totalEntries = objs.Length;
				for (int i = 0; i < totalEntries; ++i) {
					ITextSubstituter curObj = objs[i];
					Common.Logging.Logs.Dbg.Log(curObj, this, "Add", "No object at " + i);
					if (curObj != null) {
						Add(curObj);
					}
				} // End walking through objects provided
			}
		} // End Add()
		
		/// <summary>
		/// Gets the index of the object passed in
		/// </summary>
		/// <param name="obj">Object of interest</param>
		/// <returns>Index of desired object or -1 if not found</returns>
		public int IndexOf(ITextSubstituter obj) {
			// Returns -1 when the object is not found. Matching uses the item's Equals, so
			// NamedSimpleTextSubstitution items match by Name.
			return List.IndexOf(obj);
		}
		
		/// <summary>
		/// Inserts the object into the collection at the given index
		/// </summary>
		/// <param name="index">Index at which to insert</param>
		/// <param name="obj">Object to insert</param>
		public void Insert(int index, ITextSubstituter obj) {
			List.Insert(index, obj);
		}
		
		/// <summary>
		/// Removes the object from the collection, if it
		/// exists
		/// </summary>
		/// <param name="obj">Object to remove from the collection</param>
		public void Remove(ITextSubstituter obj) {
			List.Remove(obj);
		}
		
		/// <summary>
		/// Determines if the object passed in exists in the
		/// collection
		/// </summary>
		/// <param name="obj">Object of interest</param>
		/// <returns>TRUE if the object exists, FALSE otherwise</returns>
		public bool Contains(ITextSubstituter obj) {
			return List.Contains(obj);
		}
		
		/// <summary>
		/// Returns an instance of an array containing the contents of
		/// this collection
		/// </summary>
		/// <returns>Array containing the contents of this collection</returns>
		public ITextSubstituter[] ToArray() {
			// The array is new, so later changes to the collection do not alter it. The elements
			// themselves are the same references.
			ITextSubstituter[] array = new ITextSubstituter[List.Count];
			List.CopyTo(array, 0);
			return (array);
		}

		/// <summary>
		/// Determines if the text substitutions in the collection can can
		/// restore their found values <B>based on the current text</B>
		/// </summary>
		/// <returns>
		/// TRUE if all text substitutions in the collection can restore their found values,
		/// FALSE otherwise
		/// </returns>
		public bool CanRestoreValues() {
			// An empty collection gives true. Null entries are skipped rather than counted as
			// failures. The loop stops at the first substitution that cannot restore.
			bool retVal = true;
			int theItemCount = Count;
			for (int i = 0; i < theItemCount; ++i) {
				ITextSubstituter curSubst = (ITextSubstituter)this[i];
				Common.Logging.Logs.Dbg.Log(curSubst, this, "CanRestore", "No substitution at " + i);
				if (curSubst != null) {
					if (!curSubst.CanRestoreValues()) { retVal = false; break; }
				}
			}

			return retVal;
		} // End CanRestoreValues()

	} // End ITextSubstitutionCollection
} // End Common.TextSubstituters

namespace Common.BaseClasses
{
	/// <summary>
	/// Base class for monitored changes in a collection. This class provides monitoring for additions, removals, and
	/// edits of collection objects and their contents.
	/// </summary>
	public class MonitoredChangeCollectionBase : BaseCollectionBase
	{
		#region Members

		/// <summary>
		/// Flag indicates that something within the collection has changed.
		/// </summary>
		private bool m_dirty = false;
		/// <summary>
		/// Flag indicates that items have been removed from the collection.
		/// </summary>
		private bool m_deletions = false;
		/// <summary>
		/// Flag indicates that items have been added to the collection.
		/// </summary>
		private bool m_additions = false;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public MonitoredChangeCollectionBase()
		{
		}

		#endregion

		#region Flag Functions

		/// <summary>
		/// Set both the dirty flag and the additions flag.
		/// </summary>
		protected virtual void SetItemAdded()
		{
			// The flags are sticky and stay true until ClearChangeFlags, even if later changes
			// restore the original contents.
			m_dirty = true;
			m_additions = true;
		}

		/// <summary>
		/// Set both the dirty flag and the deletions flag.
		/// </summary>
		protected virtual void SetItemRemoved()
		{
			m_dirty = true;
			m_deletions = true;
		}

		/// <summary>
		/// Determine if the collection has been modified.
		/// </summary>
		/// <returns>true if the collection has been modified; otherwise, false.</returns>
		public virtual bool HasBeenModified()
		{
			return m_dirty;
		}

		/// <summary>
		/// Determine if the collection has had deletions.
		/// </summary>
		/// <returns>true if the collection has had deletions; otherwise, false.</returns>
		public virtual bool HasDeletions()
		{
			return m_deletions;
		}

		/// <summary>
		/// Determine if the collection has had additions.
		/// </summary>
		/// <returns>true if the collection has had additions; otherwise, false.</returns>
		public virtual bool HasAdditions()
		{
			return m_additions;
		}

		/// <summary>
		/// Clear the modifications/additions/deletions flags.
		/// </summary>
		public virtual void ClearChangeFlags()
		{
			m_dirty = false;
			m_deletions = false;
			m_additions = false;
		}

		#endregion

		#region Overridden Collection Functions

		/// <summary>
		/// Clear the contents of the collection.
		/// </summary>
		public virtual void Clear()
		{
			// Clearing an already empty collection does not mark it dirty.
			if (this.Count > 0)
			{
				SetItemRemoved();
			}
			base.Clear();
		}

		/// <summary>
		/// Remove object at the given index.
		/// </summary>
		/// <param name="i">index of the object to remove.</param>
		public virtual void RemoveAt(int i)
		{
			// Removal runs first, so an invalid index throws before any flag is set.
			base.RemoveAt(i);
			SetItemRemoved();
		}

		#endregion

		#region Utility Functions

		/// <summary>
		/// Dump the section's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indent">indentation object for internal, recursive calls to Dump.</param>
		/// <param name="prefix">string to prefix before each line of output.</param>
		/// <returns>string being dumped.</returns>
		public override string Dump(Indentation indent, string prefix)
		{
			string localString = base.Dump(indent, prefix);
			indent.Indent();

			// The bool flags are boxed and dumped through the object overload, one level below the
			// base output.
			localString += Dump(indent, m_dirty, "Dirty Flag");
			localString += Dump(indent, m_additions, "Additions");
			localString += Dump(indent, m_deletions, "Deletions");

			indent.UnIndent();

			return localString;
		}

		#endregion
	}
}

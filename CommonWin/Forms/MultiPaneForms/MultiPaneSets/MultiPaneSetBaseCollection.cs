/*
 * A typed collection of MultiPaneSetBase objects kept in the List of BaseCollectionBase, with
 * typed add, insert, remove and lookup. Whole-collection operations are built on it: the set at
 * index 0 is treated as initially focused and is the one made dominant. Fitting panes into a
 * parent form and remerging them to the frame are passed to every set in list order.
 */
namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/// <summary>
	/// Summary description for MultiPaneSetBaseCollection.
	/// </summary>
    public class MultiPaneSetBaseCollection : Common.BaseClasses.BaseCollectionBase
	{
		public MultiPaneSetBaseCollection() : base() {}
        public MultiPaneSetBaseCollection(MultiPaneSetBase[] objs) : base()
		{
			Add(objs);
		}
		public void Add(MultiPaneSetBase obj)   { this.List.Add(obj); }
        /// <summary>
        /// A null array adds nothing, and null entries are skipped, so this overload never stores a
        /// null. The single-item Add does no such filtering.
        /// </summary>
        public void Add(MultiPaneSetBase[] objs)
		{
			if (objs != null)
			{
				int istop = objs.Length;
				for (int i = 0; i < istop; i++)
				{
                    MultiPaneSetBase obj = objs[i];
					Common.Logging.Logs.Dbg.Log(obj, this, "Add", "No object at " + i);
					if (obj != null)
						Add(obj);
				}
			}
		}
		public int IndexOf(MultiPaneSetBase obj) { return this.List.IndexOf(obj); }
		public void Insert(int index, MultiPaneSetBase obj) { this.List.Insert(index, obj); }
		public void Remove(MultiPaneSetBase obj)  { this.List.Remove(obj); }
		public bool Contains(MultiPaneSetBase obj)  { return this.List.Contains(obj); }
        /// <summary>
        /// The array is new, so replacing its slots leaves the collection unchanged, but the
        /// pane-set objects in it are the same instances the collection holds.
        /// </summary>
        public MultiPaneSetBase[] ToArray()
		{
			// simply copy this collection's list's internal array to a new strongly typed array...
            MultiPaneSetBase[] items = new MultiPaneSetBase[this.List.Count];
			this.List.CopyTo(items, 0);
			return items;
		}
        public virtual MultiPaneSetBase InitiallyFocusedPane()
		{
			// just work with the first one right now...
            MultiPaneSetBase focusPane = null;
			// On an empty collection this returns null, and SetMultiPaneDominance then makes
			// nothing dominant.
			if (Count > 0)
                focusPane = (MultiPaneSetBase)this[0];
			return focusPane;
		}
		public virtual void SetMultiPaneDominance()
		{
            MultiPaneSetBase focusPane = InitiallyFocusedPane();
			Common.Logging.Logs.Dbg.Log(focusPane, this, "SetFocus", "No initially focused pane found");
			if (focusPane != null)
				focusPane.SetMultiPaneDominance(true);
		}
        /// <summary>
        /// Does nothing when parentForm is null. Otherwise every set fits its panes within that
        /// form, passing exceptThese through unchanged.
        /// </summary>
        public virtual void MovePanesToFitWithinExcept(ParentForms.ParentMultiPaneFormBase parentForm, IMultiPaneForm[] exceptThese)
		{
			Common.Logging.Logs.Dbg.Log(parentForm, this, "MovePanesToFitWithinExcept", "No parent form provided");
			if (parentForm != null)
			{
				foreach(MultiPaneSetBase paneSet in this.List)
					paneSet.MovePanesToFitWithinExcept(parentForm, exceptThese);
			}
		}
        /// <summary>
        /// Returns the first set, in list order, whose Dominant() is true. Returns null when no set
        /// is dominant or the collection is empty.
        /// </summary>
        public virtual MultiPaneSetBase GetDominantMultiPaneSet()
		{
			MultiPaneSetBase result = null;
			if (this.List != null)
			{
				foreach(MultiPaneSetBase set in this.List)
				{
					if (set.Dominant())
					{
						result = set;
						break;
					}
				}
			}
			return result;
        }
        public virtual void OnRemergePanesToFrame()
        {
            if (this.List != null)
            {
                foreach (MultiPaneSetBase set in this.List)
                {
                    set.OnRemergePanesToFrame();
                }
            }
        }
    }
}

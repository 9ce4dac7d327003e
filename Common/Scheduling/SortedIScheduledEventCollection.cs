#region Imports

using System;
using Common.Logging;

#endregion

namespace Common.Scheduling
{
    #region SortedIScheduledEventCollection Class

    /// <summary>
    /// A sorted set of IScheduledEvents
    /// </summary>
    public class SortedIScheduledEventCollection : IScheduledEventCollection
    {
        #region Constructors

        /// <summary>
        /// Default, no initializer, constructor
        /// </summary>
        public SortedIScheduledEventCollection() : base()
        {
        }

        /// <summary>
        /// Constuctor
        /// </summary>
        /// <param name="objs">Array of IScheduledEvents to initialize collection with (sorted, of course)</param>
        public SortedIScheduledEventCollection(params IScheduledEvent[] objs) : this()
        {
            Add(objs);
        }

        #endregion

        #region Overriden Functions

        /// <summary>
        /// .NET Add function, but we're doing our own sorting here, etc.
        /// </summary>
        /// <param name="obj">IScheduledEvent to add to collection</param>
        public override void Add(IScheduledEvent obj)
        {
            // Sort in by schedule date
            DateTime objScheduledDate = obj.GetTimeOfEvent();
            bool added = false;

            int numItemsInList = List.Count;
            for (int i = 0; i < numItemsInList; i++)
            {
                // Entries are kept ordered by GetTimeOfEvent, earliest first.
                IScheduledEvent existingObj = (IScheduledEvent)List[i];
                // Null entries are skipped rather than compared, so a new event may be placed
                // after them.
                if (existingObj != null)
                {
                    DateTime existingObjScheduledDate = existingObj.GetTimeOfEvent();
                    // Strictly later, so an event goes after existing ones with the same time and
                    // equal times keep the order they were added. Example: times 9, 10, 10, 11
                    // plus a new 10 puts it at index 3, before 11.
                    if (existingObjScheduledDate > objScheduledDate)
                    {
                        List.Insert(i, obj);
                        added = true;
                        break;
                    }
                }
            }

            // No later event was found, so this one belongs at the end.
            if ( ! added )
            {
                List.Add(obj);
            }
        }

        #endregion
    }

    #endregion
}

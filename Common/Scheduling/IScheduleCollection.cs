/*
 * Holds ISchedule objects in the base List and answers schedule queries by merging events from
 * every member. GetNextScheduledEventAfter asks GetScheduledEventsBetween for one event, and that
 * method gathers events from each member, then cuts the result down to the requested limit.
 */
using System;
using Common.Logging;
using Common.BaseClasses;

namespace Common.Scheduling
{
    /// <summary>
    /// Summary description for IScheduleCollection.
    /// </summary>
    public class IScheduleCollection : BaseCollectionBase, IScheduledEventFactory
    {
        public IScheduleCollection() : base()
        {
        }
        /// <summary>
        /// With params, callers can write new IScheduleCollection(a, b), and a null array adds
        /// nothing.
        /// </summary>
        public IScheduleCollection(params ISchedule[] objs) : this()
        {
            Add(objs);
        }
        public void Add(ISchedule obj)
        {
            List.Add(obj);
        }
        public void Add(ISchedule[] objs)
        {
            if (objs != null)
            {
                int numObjs1 = objs.Length;
                for (int i = 0; i < numObjs1; i++)
                {
                    ISchedule obj1 = objs[i];
                    Common.Logging.Logs.Dbg.Log(obj1, this, "Add", "No object at " + i);
                    // Null entries are skipped, so a null never reaches the list.
                    if (obj1 != null) Add(obj1);
                }
            }
        }
        public int IndexOf(ISchedule obj)
        {
            return List.IndexOf(obj);
        }
        public void Insert(int index, ISchedule obj)
        {
            List.Insert(index, obj);
        }
        public void Remove(ISchedule obj)
        {
            List.Remove(obj);
        }
        public bool Contains(ISchedule obj)
        {
            return List.Contains(obj);
        }
        public ISchedule[] ToArray()
        {
            ISchedule[] ret = new ISchedule[List.Count];
            List.CopyTo(ret, 0);
            return ret;
        }
        public IScheduledEvent GetNextScheduledEventAfter(DateTime dateTime, bool dateTimeIsAnEventDateTime)
        {
            IScheduledEvent ret = null;
            // The search starts one tick after dateTime, so an event exactly at dateTime is
            // excluded: for 10:00, the first event counted is after 10:00. dateTime must be below
            // DateTime.MaxValue, or the addition throws ArgumentOutOfRangeException.
            SortedIScheduledEventCollection events = GetScheduledEventsBetween(dateTime + TimeSpan.FromTicks(1), DateTime.MaxValue, 1);
            if (events != null && events.Count > 0)
                ret = (IScheduledEvent)events[0];
            return ret;
        }
        public virtual SortedIScheduledEventCollection GetScheduledEventsBetween(DateTime beginningTime, DateTime endingTime, int maximumNumberOfEvents)
        {
            SortedIScheduledEventCollection ret = null;
            if (Count > 0)
            {
                ret = new SortedIScheduledEventCollection();
                foreach (ISchedule obj1 in this)
                {
                    // Each member may add up to the full limit: with 3 schedules and a limit of 5,
                    // up to 15 events can be gathered before trimming.
                    ret.Add(obj1.GetScheduledEventsBetween(beginningTime, endingTime, maximumNumberOfEvents));
                }
                // Removes entries from the end until the limit holds, so 15 gathered events become
                // 5.
                while (ret.Count > maximumNumberOfEvents)
                {
                    ret.RemoveAt(ret.Count - 1);
                }
            }
            return ret;
        }
    }
}

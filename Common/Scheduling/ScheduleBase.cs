using System;
using Common.Descriptors;
namespace Common.Scheduling
{
	/// <summary>
	/// Base class for simple scheduling.
	/// "Simple" doesn't necessarily mean that it's got to fulfill all "simple" scheduling jobs.
	/// It's meant to be scaleable, to simplify scanning so that overhead for scheduling is minimized.
	/// The engine can easily (but may at cost for significant amounts of memory) generate a set of
	/// arrays of occurrences into the future, which can then be dispatched from the arrays.
	/// </summary>
	public abstract class ScheduleBase : DescriptorBase, ISchedule
	{
		private const string GUID = "ScheduleGuid";
		private const string SUBJECT = "Subject";
		private const string DURATION = "EventDuration";
        public delegate void ScheduleChangedEventHandler(object sender, ScheduleEventArgs e);
        public event ScheduleChangedEventHandler ScheduleChanged;
		protected ScheduleBase(string subject, TimeSpan duration) : base()
		{
			// Every instance gets a new Guid when constructed.
			SetValue(GUID, System.Guid.NewGuid());
			Common.Logging.Logs.Dbg.Log(EmptyObject(subject),this,"Constructor","No subject provided");
			Subject = subject;
			EventDuration = duration;
		}

		public Guid ScheduleGuid
		{
			get { return ((Guid)GetGuidValue(GUID)); }
		}

		public string Subject
		{
			get { return ((string)GetValue(SUBJECT)); }
			set { SetValue(SUBJECT,value); }
		}

		public TimeSpan EventDuration
		{
			get { return ((TimeSpan)GetTimeSpanValue(DURATION)); }
			set { SetValue(DURATION,value); }
		}

		public abstract IScheduledEvent GetNextScheduledEventAfter(DateTime dateTime, bool dateTimeIsAnEventDateTime);

        public virtual SortedIScheduledEventCollection GetScheduledEventsBetween(DateTime beginningTime, DateTime endingTime, int maximumNumberOfEvents)
		{
			SortedIScheduledEventCollection ret = new SortedIScheduledEventCollection();
			// Starts one tick before beginningTime so an event exactly at beginningTime is
			// included.
			DateTime aTime = beginningTime - new TimeSpan(1);
			bool isAddingFromBeginning = false;
			int cnt = 0;
			// A maximumNumberOfEvents of zero or less returns an empty collection.
			while(cnt < maximumNumberOfEvents)
			{
				// The first call passes false; later calls pass true, because aTime is then the
				// time of an event already added.
				IScheduledEvent scheduledEvent = GetNextScheduledEventAfter(aTime,isAddingFromBeginning);
				// Null means the schedule has no further occurrences.
				if(scheduledEvent == null) break;
				DateTime timeOfEvent = scheduledEvent.GetTimeOfEvent();
				// Stops at the first event past endingTime or past the schedule's last recurrence.
				// cnt counts only events added by this call.
				if((timeOfEvent <= endingTime) && !IsPastLastEvent(timeOfEvent,cnt))
				{
					ret.Add(scheduledEvent);
					aTime = timeOfEvent;
					if(!isAddingFromBeginning) isAddingFromBeginning = true;
					cnt++;
				}
				else
				{
					break;
				}
			}
			return ret;
		}

		public Guid GetScheduleGUID()
		{
			return ScheduleGuid;
		}

		protected abstract bool IsPastLastEvent(DateTime dateTime, int indexOfReccurrenceSinceTheStart);

        protected virtual IScheduledEvent GetNewScheduledEvent(DateTime atDateTime, TimeSpan duration)
        {
            return new ScheduledEvent(this, atDateTime);
        }
        public virtual string GetScheduleSubject()
        {
            return Subject;
        }
        protected virtual void NotifyScheduleChanged()
        {
            // Does nothing when there are no subscribers.
            if (ScheduleChanged != null) ScheduleChanged(this, new ScheduleEventArgs(this));
        }
    }
}

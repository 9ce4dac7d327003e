using System;

using Common.Descriptors;

namespace Common.Scheduling
{
	/// <summary>Provides a user of the Scheduling system a means of scheduling an event</summary>
	public interface ISchedule : IScheduledEventFactory, IDescriptor
	{
		/// <summary>Provides a unique identifier for each schedule managed by this IScheduledEventFactory impl</summary>
		/// <returns>a unique identifier of this schedule</returns>
		Guid GetScheduleGUID();

		/// <summary> Provides a subject of the schedule, independent of any scheduled event that may exist within this schedule</summary>
		/// <returns>a subject independent of any event within this schedule</returns>
		string GetScheduleSubject();
	}
}

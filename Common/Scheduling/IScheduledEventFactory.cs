using System;

using Common.Collections;

namespace Common.Scheduling
{
	/// <summary>
	/// Provides the base interface for all classes that create and manage scheduled events at specific points in time
	/// </summary>
	public interface IScheduledEventFactory
	{
		/// <summary>Retrieves all events that fit within the beginning/ending range bounds</summary>
		/// <param name="beginningTime">the beginning of the time range to return events for.</param>
		/// <param name="endingTime">the end of the time range to return events for.</param>
		/// <param name="maximumNumberOfEvents">the maximum number of events to return - or -1 to ignore</param>
		/// <returns> an array of IScheduledEvent - these should in sorted order as well, from earliest to latest in time since this is a deterministic structure instance</returns>
		SortedIScheduledEventCollection GetScheduledEventsBetween(DateTime beginningTime, DateTime endingTime, int maximumNumberOfEvents);

		/// <summary>Returns the event after the given time</summary>
		/// <param name="dateTime">the time to retrieve a valid scheduled event after</param>
		/// <param name="dateTimeIsAnEventDateTime">indicates whether the date/time given as part of this method call is a valid scheduled event time or not (whether event should be returned or not)</param>
		/// <returns>the next valid scheduled event after the date given or null if there are no more events</returns>
		IScheduledEvent GetNextScheduledEventAfter(DateTime dateTime, bool dateTimeIsAnEventDateTime);
	}
}

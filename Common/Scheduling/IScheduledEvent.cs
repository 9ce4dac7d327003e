using System;

using Common.Collections;

namespace Common.Scheduling
{
	/// <summary>This is the basic interface for all events that are at a specific point in time</summary>
	public interface IScheduledEvent
	{
		/// <summary>
		/// Provides the title of this event
		/// </summary>
		string GetEventTitle();

		/// <summary>Provides access to the time of this event</summary>
		/// <returns>a DateTime instance</returns>
		DateTime GetTimeOfEvent();

		/// <summary>
		/// Sets the time of this event
		/// </summary>
		void SetTimeOfEvent(DateTime timeOfEvent);
	}
}

/*
 * Names a scheduled event as an appointment; all of its behaviour, including how its time is
 * stored, comes from ScheduledEvent.
 */
using System;
using Common.BaseClasses;
using Common.Util;
using Common.Scheduling;

namespace Common.Scheduling.Appointments
{
	/// <summary>
	/// Summary description for Appointment.
	/// </summary>
	public class Appointment : ScheduledEvent
	{
		#region Construction and Destruction
		public Appointment( ISchedule parentSchedule, DateTime timeOfAppointment )	: base( parentSchedule, timeOfAppointment )
		{
		}
		#endregion Construction and Destruction
	}
}

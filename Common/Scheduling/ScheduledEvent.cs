/*
 * Represents one event on a schedule. Its time is stored as a named descriptor value, so it is
 * carried in the descriptor's string representation. Duration and title are read from the parent
 * schedule rather than kept for each event.
 */
using System;
using Common.Logging;
using Common.TextSubstituters;
using Common.Util;

namespace Common.Scheduling
{
	/// <summary>
	/// Summary description for ScheduledEvent.
	/// </summary>
	public class ScheduledEvent : Descriptors.DescriptorBase, IScheduledEvent
	{
		#region Creation and Destruction
		public ScheduledEvent( ISchedule parentSchedule, DateTime timeOfEvent )
		{
			Logs.Dbg.Log( parentSchedule, this, "Constructor", "No parent schedule provided" );
			m_parentSchedule = parentSchedule;

			// The time goes through the property setter so it lands in the descriptor values
			// rather than in a field.
			this.TimeOfEvent = timeOfEvent;
		}
		#endregion Creation and Destruction
		#region Fields
		private const string TIME_OF_EVENT = "TimeOfEvent";
		private ISchedule m_parentSchedule;
		#endregion Fields
		#region Properties
		public virtual DateTime TimeOfEvent
		{
			get { return this.GetDateTimeValue( TIME_OF_EVENT ); }
			set { this.SetValue( TIME_OF_EVENT, value ); }
		}
		protected ISchedule ParentSchedule
		{
			get { return m_parentSchedule; }
		}
		#endregion Properties
		#region IScheduledEvent Implementation
		public virtual DateTime GetTimeOfEvent()
		{
			return this.TimeOfEvent;
		}
		public virtual void SetTimeOfEvent( DateTime timeOfEvent )
		{
			this.TimeOfEvent = timeOfEvent;
		}
		public virtual TimeSpan GetEventDuration()
		{
			// MinValue means no duration and is returned when there is no parent or the parent is
			// not a ScheduleBase.
			TimeSpan result = TimeSpan.MinValue;
			Logs.Dbg.Log( m_parentSchedule, this, "GetEventDuration", "No parent schedule found" );

			if ( m_parentSchedule != null ) //else shouldn't happen
			{
				if ( m_parentSchedule is ScheduleBase )
				{
					ScheduleBase scheduleBase = (ScheduleBase)m_parentSchedule;
					result = scheduleBase.EventDuration;
				}
				else
					Logs.Dbg.Log( this, "GetEventDuration", "The parent schedule isn't an AppointmentSchedule, it's a(n) " + ShortClassName( m_parentSchedule ) + " instead" );
			}

			return result;
		}
		public virtual string GetEventTitle()
		{
			// The result is null when no parent schedule was given; otherwise the schedule's
			// subject serves as the title of each event on it.
			string result = null;
			Logs.Dbg.Log( m_parentSchedule, this, "GetEventTitle", "No parent schedule found" );

			if ( m_parentSchedule != null ) //else shouldn't happen
			{
				result = m_parentSchedule.GetScheduleSubject();
			}

			return result;
		}
		#endregion IScheduledEvent Implementation
	}
}

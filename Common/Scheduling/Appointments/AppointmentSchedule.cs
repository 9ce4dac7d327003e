/*
 * Gives a schedule a location, stored as a named value through the base class; each occurrence the
 * schedule generates is a new Appointment built from this schedule and the occurrence time.
 */
namespace Common.Scheduling.Appointments {
    using System;
    
    
    public class AppointmentSchedule : Common.Scheduling.OutlookStyleSchedule {
        
        private const string LOCATION = "EventLocation";
        
        public AppointmentSchedule(string subject, System.TimeSpan duration, string location) : 
                base(subject, duration) {
            this.Location = location;
        }
        
        public string Location {
            get {
                return this.GetValue(LOCATION);
            }
            set {
                this.SetValue(LOCATION, value);
            }
        }
        
        protected override Common.Scheduling.IScheduledEvent GetNewScheduledEvent(System.DateTime atDateTime, System.TimeSpan duration) {
            return new Appointment(this, atDateTime);
        }
    }
}

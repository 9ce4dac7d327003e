namespace Common.Scheduling {
	/// <summary>
	/// Schedule event arguments, providing direct access to
	/// the schedule associated with the event
	/// </summary>
	public class ScheduleEventArgs : System.EventArgs {

		/// <summary>
		/// Protected member that holds the original schedule
		/// </summary>
		private ScheduleBase m_theSchedule;
		
		/// <summary>
		/// Basic constructor that accepts a schedule object in
		/// the constructor
		/// </summary>
		/// <param name="theSchedule">Schedule to use in this object</param>
		public ScheduleEventArgs(ScheduleBase theSchedule) {
			// The schedule goes to the debug log with the message for a missing schedule; the
			// assignment below stores the value whether or not it is null.
			Common.Logging.Logs.Dbg.Log(theSchedule, this, "Constructor", "No schedule provided");
			m_theSchedule = theSchedule;
		}
		
		/// <summary>
		/// Readonly property that returns the original schedule object
		/// </summary>
		public ScheduleBase TheSchedule { get { return m_theSchedule; } }
		
	} // End ScheduleEventArgs
} // End Common.Scheduling

/*
 * Captures a stack trace when each instance is constructed and keeps it unchanged, so whoever
 * later holds the object can read back through StackTraceWhenConstructed where it was created.
 */
using System.Diagnostics;
using Common.Logging.Logs;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for StackTraceSavedBaseClass.
	/// </summary>
	public class StackTraceSavedBaseClass : Common.BaseClasses.BaseClass
	{
		#region Construction
		public StackTraceSavedBaseClass()
		{
			m_stackTrace = Common.Util.StackTraceHelper.GetCurrentStackTrace(1);
		}
		#endregion

		#region Fields
		StackTrace m_stackTrace = null;
		#endregion

		#region Gets/Sets
		public StackTrace StackTraceWhenConstructed
		{
			get {return m_stackTrace;}
		}
		#endregion
	}
}

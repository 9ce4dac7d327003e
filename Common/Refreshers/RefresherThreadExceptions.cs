/*
 * Defines exceptions tied to a RefresherThread. The base type records the thread and adds it to
 * the dump after ExceptionBase's fields. The unique-thread variant fixes the message to say that
 * the thread is already attached to an IRefreshable object.
 */
using System;
using Common.BaseClasses;
using Common.Util;

namespace Common.Refreshers
{
	/// <summary>
	/// Summary description for RefresherThreadException.
	/// </summary>
	public class RefresherThreadException : ExceptionBase
	{
		private RefresherThread m_associatedThread;

		public RefresherThreadException( RefresherThread thread, string msg )
		: base( msg )
		{
			m_associatedThread = thread;
		}
		public RefresherThreadException( RefresherThread thread, string msg, Exception innerException )
		: base( msg, innerException )
		{
			m_associatedThread = thread;
		}

		public RefresherThread AssociatedThread
		{
			get { return m_associatedThread; }
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			// The base dump has already undone its indent, so indenting again here puts the thread
			// at the same depth as the base class's fields.
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			result += LoggingHelper.Dump( indenter, m_associatedThread, "Associated Thread" );
			indenter.UnIndent();
			return result;
		}
	}

	/// <summary>
	/// Summary description for RefresherThreadIsUniqueException.
	/// </summary>
	public class RefresherThreadIsUniqueException : RefresherThreadException
	{
		/// <summary>
		/// Both constructors of this type pass this fixed text as the message.
		/// </summary>
		private const string MSG = "Operation Failed: Thread is marked as unique and is already associated with an IRefreshable object";

		public RefresherThreadIsUniqueException( RefresherThread thread )
		: base( thread, MSG )
		{
		}
		public RefresherThreadIsUniqueException( RefresherThread thread, Exception innerException )
		: base( thread, MSG, innerException )
		{
		}
	}
}

/*
 * Supports simple unit tests. Run stores the result sink that the Set* methods report to, and the
 * assertion helpers record a failure through SetFailure without throwing, so a test keeps running
 * after a failed check. When no sink has been set, every report is dropped, but the success flag
 * still turns false on failure.
 */
using System;


namespace Common.UnitTestBaseClasses
{
	public abstract class TestBaseClass : BaseClasses.BaseClass
	{
		#region members
		private ITestResultInterface m_results = null;
		/// <summary>
		/// Starts true; a failure sets it false and only ClearSuccessFlag resets it, so one failure
		/// sticks across later passing assertions.
		/// </summary>
		private bool m_success = true;

		#endregion

		public TestBaseClass()
		{
		}

		public virtual void Run( ITestResultInterface results )
		{
			SetResults( results );
		}

		public void SetResults( ITestResultInterface results )
		{
			m_results = results;
		}

		protected ITestResultInterface GetResults()
		{
			return m_results;
		}

		protected void AssertTrue( bool testCondition, string msgOnFailure )
		{
			if ( !testCondition )
			{
				SetFailure( msgOnFailure );
			}
		}

		protected virtual void AssertEquals( object obj1, object obj2, string msgOnFailure )
		{
			// object.Equals treats two nulls as equal and otherwise uses the Equals override of
			// obj1.
			AssertTrue( (object.Equals( obj1, obj2 )), msgOnFailure );
		}

		protected virtual void AssertNonNull( object obj, string msgOnFailure )
		{
			AssertTrue( ( obj != null ), msgOnFailure );
		}

		protected void ClearSuccessFlag()
		{
			m_success = true;
		}

		protected bool Success()
		{
			return m_success;
		}

		protected void MarkAsFailed()
		{
			m_success = false;
		}

		protected void SetMessage( string msg )
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetMessage( this, msg );
			}
		}

		protected void SetWarning( string msg )
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetWarning( this, msg );
			}
		}

		protected void SetFailure( string msg )
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetFailure( this, msg );
			}
			MarkAsFailed();
		}

		protected void SetStatus( string statusMessage )
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetStatus( statusMessage );
			}
		}
		protected void SetTestPassed()
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetTestPassed( this );
			}
		}

		protected void SetTestFailure()
		{
			ITestResultInterface results = this.GetResults();
			if ( results != null )
			{
				results.SetTestFailure( this );
			}
		}

	}
}

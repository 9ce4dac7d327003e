using Common.BaseClasses;

namespace Common.UnitTestBaseClasses
{
	/// <summary>
	/// Base class for a single test case: set up, run the test, tear down.
	/// </summary>
	public abstract class TestCaseBaseClass : TestBaseClass
	{
		#region ctor
		public TestCaseBaseClass() : base ()
		{
		} // end ctor
		#endregion

		#region Methods
		public override void Run ( ITestResultInterface results )
		{
			// Fixed order: base run, SetUp clears the flag, RunTest, then TearDown records pass or
			// fail from it. An exception in RunTest skips TearDown.
			base.Run ( results );
			SetUp ();
			RunTest ();
			TearDown ();
		} // end Run()
		
		public abstract void RunTest();


		public virtual void SetUp()
		{
			// Overrides should call this so a success flag from an earlier run does not carry
			// over.
			ClearSuccessFlag ();
		} // end SetUp()

		public virtual void TearDown ()
		{
			if ( Success () )
			{
				SetTestPassed ();
			} // end if
			else
			{
				SetTestFailure ();
			} // end else
		} // end TearDown()

		#endregion
	} // end class TestCaseBaseClass
} // end namespace

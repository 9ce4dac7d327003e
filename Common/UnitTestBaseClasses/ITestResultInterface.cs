namespace Common.UnitTestBaseClasses
{
	/// <summary>
	/// Provides a means of having some kind of generic impl of the test
	/// heirarchy run all day, every day for whatever reason.
	/// </summary>
	public interface ITestResultInterface
	{
		/// <summary>
		/// Sets a test result status message
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="msg"></param>
		void SetMessage(TestBaseClass obj, string msg);

		/// <summary>
		/// Sets a test result warning
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="msg"></param>
		void SetWarning(TestBaseClass obj, string msg);

		/// <summary>
		/// Sets a test result failure - this doesn't mean the test stops, but an actual
		/// observed failure in the output of the program under test
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="msg"></param>
		void SetFailure(TestBaseClass obj, string msg);

		/// <summary>
		/// Sets the current test status - this is useful for a population that is
		/// not a random sample
		/// </summary>
		/// <param name="statusMessage"></param>
		void SetStatus(string statusMessage);

		/// <summary>
		/// Set the indicated test to PASSED regardless of the return value of the test
		/// </summary>
		/// <param name="obj"></param>
		void SetTestPassed(TestBaseClass obj);

		/// <summary>
		/// Set the indicated test to FAILED regardless of the return value of the test
		/// </summary>
		/// <param name="obj"></param>
		void SetTestFailure(TestBaseClass obj);
	}
}

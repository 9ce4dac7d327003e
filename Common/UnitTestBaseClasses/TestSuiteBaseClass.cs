namespace Common.UnitTestBaseClasses {
	/// <summary>
	/// Encapsulates the overall behavior exhibited by test suites, 
	/// which are groups of individual tests that are ran together.
	/// </summary>
	public class TestSuiteBaseClass : TestBaseClass {
		
		/// <summary>
		/// Protected member that maintains the list of tests
		/// </summary>
		private System.Collections.ArrayList m_testList = new System.Collections.ArrayList();
		
		/// <summary>
		/// Basic, default constructor
		/// </summary>
		public TestSuiteBaseClass() { }
		
		/// <summary>
		/// Adds the test passed to the internal list
		/// </summary>
		/// <param name="test">Test to add</param>
		public virtual void AddTest(TestBaseClass test) { m_testList.Add(test); }
		
		/// <summary>
		/// Runs all the tests found in the test list (using AddTest() above)
		/// </summary>
		/// <param name="results">Results object to use during the tests</param>
		public override void Run(ITestResultInterface results) {
			// The base run comes first, and each child then reports through GetResults() rather
			// than the results argument.
			base.Run(results);
			
			// Walk all the tests, running them one-by-one
			System.Collections.IEnumerator theTests = m_testList.GetEnumerator();
			// Tests run in the order they were added; adding a test during the walk makes MoveNext
			// throw InvalidOperationException.
			while (theTests.MoveNext()) {
				TestBaseClass currentTest = (TestBaseClass)theTests.Current;
				currentTest.Run(GetResults());
			} // End walking through tests in list
		} // End Run()
		
	} // End TestSuiteBaseClass
} // End Common.UnitTestBaseClasses namespace

/*
 * Tests the in-house test framework. A TestSuiteBaseClass runs its cases in the order added, and
 * each case reports status, assertion failures and its outcome to the ITestResultInterface passed
 * to Run. Recorder turns each callback into a string so the exact sequence can be compared.
 */
using System.Collections.Generic;
using Common.UnitTestBaseClasses;
using Xunit;

namespace Tests.Common
{
	public class TestBaseTests
	{
		class Recorder : ITestResultInterface
		{
			public List<string> Events = new List<string>();
			public void SetMessage(TestBaseClass obj, string msg) { Events.Add("message " + msg); }
			public void SetWarning(TestBaseClass obj, string msg) { Events.Add("warning " + msg); }
			public void SetFailure(TestBaseClass obj, string msg) { Events.Add("failure " + msg); }
			public void SetStatus(string statusMessage) { Events.Add("status " + statusMessage); }
			/// <summary>
			/// The cast to Case works because only Case objects are run with this recorder.
			/// </summary>
			public void SetTestPassed(TestBaseClass obj) { Events.Add("passed " + ((Case)obj).Name); }
			public void SetTestFailure(TestBaseClass obj) { Events.Add("failed " + ((Case)obj).Name); }
		}

		class Case : TestCaseBaseClass
		{
			public string Name;
			int m_sum;
			public Case(string name, int sum) { Name = name; m_sum = sum; }
			public override void RunTest()
			{
				SetStatus("adding in " + Name);
				AssertEquals(2 + 2, m_sum, "sum is wrong");
				AssertNonNull(Name, "no name");
				AssertTrue(true, "never");
			}
		}

		[Fact]
		public void SuiteRunsEachCaseAndReportsPassesAndFailures()
		{
			TestSuiteBaseClass suite = new TestSuiteBaseClass();
			Case good = new Case("good", 4), bad = new Case("bad", 5);
			suite.AddTest(good);
			suite.AddTest(bad);
			Recorder recorder = new Recorder();
			suite.Run(recorder);
			// Passing assertions report nothing. The "bad" case's wrong sum sends its message
			// through SetFailure, then SetTestFailure ends the case with no pass.
			Assert.Equal(new[] { "status adding in good", "passed good", "status adding in bad", "failure sum is wrong", "failed bad" }, recorder.Events);
			recorder.Events.Clear();
			// A case can also run alone, without a suite, and reports the same way.
			good.Run(recorder);
			Assert.Equal(new[] { "status adding in good", "passed good" }, recorder.Events);
		}
	}
}

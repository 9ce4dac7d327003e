/*
 * Runs solution-wide start-up once per process: the first Initialize call runs the base
 * initializers and then, if they succeed, configuration and then logging setup, which subclasses
 * supply by overriding the two empty hooks. The run-once flag and the solution directory are
 * static, so they are shared by every instance and subclass.
 */
using System.IO;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Initializers {
	public abstract class SolutionInitializer : InitializerBase {

		//----------   Constructors   ----------

		public SolutionInitializer() {
		}
		
		//--------------------

		public SolutionInitializer(IInitializer initializer) : base(initializer) {
		}

		public SolutionInitializer(IInitializer[] initializers) : base(initializers) {
		}
		

		//----------   Variables   ----------
		
		private static bool	m_solutionInitializationHasAlreadyOccurred	=	false;
		/// <summary>
		/// Captured once when the class's static fields initialize, so later changes of the working
		/// directory show in GetCurrentDirectory but not in GetSolutionDirectory.
		/// </summary>
		private static string	m_solutionPath	=	Directory.GetCurrentDirectory();



		//----------  Overridden methods  ----------

		public override bool Initialize() {
			bool ok	=	true;
			if (! m_solutionInitializationHasAlreadyOccurred) {
				ok	=	base.Initialize();
				if (ok) {
					InitializeConfiguration();
					InitializeLogging();
				}
				// The flag is set even when the base initialization fails, so later calls return
				// true without retrying.
				m_solutionInitializationHasAlreadyOccurred	=	true;
			}
			return ok;
		}
		
		//--------------------

		protected virtual void InitializeConfiguration() {
		}
		
		//--------------------

		protected virtual void InitializeLogging() {
		}
		
		//--------------------

		public static string GetCurrentDirectory() {
			return Directory.GetCurrentDirectory();
		}
		
		//--------------------
		
		public static string GetSolutionDirectory() {
			return HelperClassBase.NewString(m_solutionPath);
		}
		
		

		//----------   Public Methods   ----------

		public override string Dump(Indentation indenter, string prefix) {
			string	str	=	base.Dump(indenter, prefix);
			indenter.Indent();
			str	+=	LoggingHelper.Dump(indenter, m_solutionPath, "Solution Directory");
			indenter.UnIndent();
			return str;
		}
	}
}

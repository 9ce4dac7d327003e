/*
 * Adds no behavior of its own; each constructor forwards to SolutionInitializer, so it inherits
 * the run-once solution start-up.
 */
namespace Common.Initializers {
	public class WebServiceSolutionInitializer : SolutionInitializer {
		
		public WebServiceSolutionInitializer() {
		}
		
		//--------------------

		public WebServiceSolutionInitializer(IInitializer initializer) : base(initializer) {
		}
		
		//--------------------

		public WebServiceSolutionInitializer(IInitializer[] initializers) : base(initializers) {
		}
	}
}

/*
 * Pairs a query-completed callback with a yes/no check about aborting due to unsaved changes.
 */
namespace CommonWin.Controls {
	public interface IQueryCompleted {
		void OnQueryCompleted(object sender);
		bool AbortDueToUnsavedChanges();
   }
}

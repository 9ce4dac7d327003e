using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.CheckPoints
{
	/// <summary>
	/// Checkpoint object base class.
	/// </summary>
	public abstract class CheckPointBase : BaseClasses.BaseClass, ICheckPoint
	{
		/// <summary>
		/// Name of the operation being performed in the logical unit of work.
		/// </summary>
		private string m_operationName = "Last Operation";

		/// <summary>
		/// Constructor.
		/// </summary>
		protected CheckPointBase() {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="operationName">name of the operation being performed.</param>
		protected CheckPointBase(string operationName)
		{
			SetOperationName(operationName);
		}

		/// <summary>
		/// Set the name of the operation for this checkpoint.
		/// </summary>
		/// <param name="operationName">name of the operation being performed.</param>
		protected void SetOperationName(string operationName)
		{
			Logs.Dbg.Log(EmptyObject(operationName), this, "SetName", "No name provided");
			// A name that EmptyObject rejects leaves the previous name in place, initially "Last
			// Operation".
			if (EmptyObject(operationName) == false)
			{
				this.m_operationName = NewString(operationName);
			}
		}

		/// <summary>
		/// Get the name of the operation for this checkpoint.
		/// </summary>
		/// <returns>name of the operation being performed.</returns>
		public virtual string GetOperationName()
		{
			// The name is returned through NewString, the same way it was stored.
			return NewString(this.m_operationName);
		}

		/// <summary>
		/// Dump the section's text output (embedded within a tag) to the existing
		/// output object.
		/// </summary>
		/// <param name="indenter">indentation object for internal, recursive calls to Dump.</param>
		/// <param name="prefix">string to prefix before each line of output.</param>
		/// <returns>string being dumped.</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string localString = base.Dump(indenter, prefix);

			indenter.Indent();
			// The cast sends the name string to LoggingHelper's object overload.
			localString += LoggingHelper.Dump(indenter, (object)this.m_operationName, "Operation Name");
			indenter.UnIndent();
			return localString;
		}

		/// <summary>
		/// Return the checkpoint to an undone state.
		/// </summary>
		public abstract void UnDo();
	}
}

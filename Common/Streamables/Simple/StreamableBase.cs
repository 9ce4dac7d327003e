using Common.BaseClasses;
using Common.Collections;
using Common.Util;
using Common.Logging.Logs;
using System.Windows.Forms;

namespace Common.Streamables.Simple
{
	/// <summary>
	/// Summary description for Streamable.
	/// </summary>
	public abstract class StreamableBase : BaseClass, IStreamableInterface
	{

		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public StreamableBase()
		{
		}
		/// <summary>
		/// This calls the abstract ReadFrom from the base constructor. The derived override runs
		/// before the derived constructor body, so fields set in that body are not yet assigned.
		/// The returned bool is discarded; failures can be seen only through GetReadErrors.
		/// </summary>
		public StreamableBase(System.IO.TextReader reader)
		{
			this.ReadFrom(reader);
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		protected void SetReadError(string callingMethod, string error)
		{
			// A null calling method or null error is ignored. The collection is created lazily, so
			// null means nothing has been recorded.
			Dbg.Log(callingMethod, this, "SetReadError", "No calling method provided");
			if (callingMethod != null)
			{
				Dbg.Log(error, this, "SetReadError", "No error provided");
				if (error != null)
				{
					// First see if we've currently set any errors...
					if (m_readErrors == null)
					{
						// If not, then create a new one...
						m_readErrors = new ErrorMessageCollection();
					}
				
					// Add this error to the collection...
					m_readErrors.Add(this, callingMethod, error);
				}
			}
		}
		/// <summary>
		/// This resets to null, so GetReadErrors returns null again instead of an empty string.
		/// </summary>
		protected void ClearReadErrors()
		{
			m_readErrors = null;
		}

		protected void SetWriteError(string callingMethod, string error)
		{
			Dbg.Log(callingMethod, this, "SetWriteError", "No calling method provided");
			if (callingMethod != null)
			{
				Dbg.Log(error, this, "SetWriteError", "No error provided");
				if (error != null)
				{
					// First see if we've currently set any errors...
					if (m_writeErrors == null)
					{
						// If not, then create a new one...
						m_writeErrors = new ErrorMessageCollection();
					}
				
					// Add this error to the collection...
					m_writeErrors.Add(this, callingMethod, error);
				}
			}
		}
		protected void ClearWriteErrors()
		{
			m_writeErrors = null;
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private	ErrorMessageCollection		m_readErrors	= null;
		private	ErrorMessageCollection		m_writeErrors	= null;
		//--------------------------------------------------------------------
		// Abstracts
		// ---------
		public abstract bool ReadFrom(System.IO.TextReader reader);
		public abstract bool WriteTo		(System.IO.TextWriter writer);

		/// <summary>
		/// This returns null, not an empty string, when no read error has been recorded since the
		/// last clear. GetWriteErrors below follows the same rule.
		/// </summary>
		public string GetReadErrors()
		{
			string ret = null;
			if (m_readErrors != null)
			{
				ret = NewString(m_readErrors.GetErrors());
			}
			return ret;
		}
		public string GetWriteErrors()
		{
			string ret = null;
			if (m_writeErrors != null)
			{
				ret = NewString(m_writeErrors.GetErrors());
			}
			return ret;
		}
		//------------------
		//  Dumping/Tracing
		//------------------
		public override string Dump(Indentation indenter, string prefix)
		{
			string ret = base.Dump (indenter, prefix);
			// The error dumps sit one level below the base dump. Indent and UnIndent must stay
			// paired.
			indenter.Indent();
			
			// Dump read errors		
			ret += LoggingHelper.Dump(indenter, m_readErrors, "Read Errors");

			// Dump write errors		
			ret += LoggingHelper.Dump(indenter, m_writeErrors, "Write Errors");

			indenter.UnIndent();
			return ret;
		}
		
	}
}

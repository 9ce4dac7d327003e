/*
 * Base for command results, holding a success flag that starts as true and a message that starts
 * empty. Derived classes set both through the protected setters or constructors, and ToString and
 * Dump render them.
 */
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;

namespace Common.CommandResponse.Responses
{
	public abstract class Response : BaseClass
	{
		private bool m_successful = true;
		public bool Successful 
			{ get{return GetSuccessful();} 
				set{SetSuccessful(value);} }

		private string m_message = "";
		public string Message 
			{ get{return GetMessage();} 
				set{SetMessage(value);} }

		public Response()
		{}
		/// <summary>
		/// The message is derived from the flag: passing false gives "Failed", so ToString then
		/// yields FAILED: 'Failed'.
		/// </summary>
		protected Response( bool successful ) 
		{
			SetSuccessful( successful );
			
			if(Successful)
				SetMessage("Successful");
			else
				SetMessage("Failed");
		}

		protected Response(bool successful, string message)
		{
			SetSuccessful( successful );
			SetMessage( message );
		}

		protected void SetSuccessful( bool successful )
		{
			m_successful = successful;
		}

		protected bool GetSuccessful()
		{
			return m_successful;
		}
		
		protected void SetMessage(string message)
		{
			m_message = NewString( message );
		}
		
		protected string GetMessage()
		{
			return NewString(m_message);
		}

		/// <summary>
		/// Formats as Successful: 'text' or FAILED: 'text', reading both values through the
		/// properties.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			
			if(Successful)
				s += "Successful: '";
			else
				s += "FAILED: '";
			
			s += Message + "'";
			return s;
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			string d = base.Dump(indenter, prefix);
			indenter.Indent();

			d += LoggingHelper.Dump(indenter, m_message, "Message");
			d += LoggingHelper.Dump(indenter, m_successful, "Successful");

			indenter.UnIndent();
			return d;
		}
	}
}

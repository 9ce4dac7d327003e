namespace Common.ServiceImplementations {
	using System;
	using Common.BaseClasses;
	using Common.Collections;
	using Common.Exceptions;
	using Common.Logging;
	using Common.Util;

	/// <summary>
	/// Defines the base class behaviour of all service implementations that don't run in a web-service context
	/// </summary>
	public class NonWebServiceServiceImplementationBase : ServiceImplementationBase {

		/// <summary>
		/// Crontruction
		/// </summary>
		public NonWebServiceServiceImplementationBase() {  }

		
		/// <summary>
		/// Returns true if everything (authentication, etc.) is in place 
		/// </summary>
		public virtual bool ServiceIsValid(ServiceUser user)  {
			// The result of ValidateUser is not used; this returns true whenever ValidateUser
			// returns without throwing.
			ValidateUser(user);
			return true;
		}

		/// <summary>
		/// Sends a message to this service
		/// </summary>
		public void SendMessage(ServiceUser user, ServiceMailMessage msg)  {
			// Receipt time and routing are set before the hook runs, so overrides of
			// OnReceivedMessage see both. The time is local time.
			msg.DateTimeReceived = DateTime.Now;
			msg.Routing += ShortClassName(this)+NL;			
			OnReceivedMessage(user, msg);
		}

		/// <summary>
		/// Received messages
		/// </summary>
		protected virtual void OnReceivedMessage(ServiceUser user, ServiceMailMessage msg)  {  }
	}
}

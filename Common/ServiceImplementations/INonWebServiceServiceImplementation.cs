namespace Common.ServiceImplementations
{
	/// <summary>
	/// Provides the interface of a service implementation that is not reached through a web service
	/// </summary>
	public interface INonWebServiceServiceImplementation
	{
		/// <summary>Indicates whether the service is valid for the given user</summary>
		/// <param name="user">the user of the service</param>
		/// <returns>true if the service is valid, false otherwise</returns>
		bool ServiceIsValid(ServiceUser user);

		/// <summary>Sends a message on behalf of the given user</summary>
		/// <param name="user">the user of the service</param>
		/// <param name="msg">the message to send</param>
		void SendMessage(ServiceUser user, ServiceMailMessage msg);
	}
}

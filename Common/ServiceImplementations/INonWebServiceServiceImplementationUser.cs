namespace Common.ServiceImplementations
{
	/// <summary>
	/// Provides the interface of a user of a service implementation that is not reached through a web service
	/// </summary>
	public interface INonWebServiceServiceImplementationUser
	{
		/// <summary>Indicates whether the service is valid</summary>
		/// <returns>true if the service is valid, false otherwise</returns>
		bool ServiceIsValid();

		/// <summary>Sends a message</summary>
		/// <param name="msg">the message to send</param>
		void SendMessage(ServiceMailMessage msg);
	}
}

using System.Xml;

namespace Common.ServiceImplementations
{
	/// <summary>
	/// Provides the interface of a service implementation that is reached through a web service
	/// </summary>
	public interface IWebServiceServiceImplementation
	{
		/// <summary>Indicates whether the service is valid for the given user</summary>
		/// <param name="user">the user of the service as an xml document</param>
		/// <returns>the result of the validation</returns>
		string ServiceIsValid(XmlDocument user);

		/// <summary>Sends a message on behalf of the given user</summary>
		/// <param name="serviceUser">the user of the service as an xml document</param>
		/// <param name="msg">the message to send</param>
		/// <returns>the result of sending the message</returns>
		string SendMessage(XmlDocument serviceUser, ServiceMailMessage msg);
	}
}

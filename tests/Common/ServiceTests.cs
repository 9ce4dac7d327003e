/*
 * Tests the service base classes. MailService fills in the three hooks the base calls.
 * ServiceIsValid checks the user through IsValidUser and ServiceAndClientVersionsAreCompatible,
 * and throws a typed exception when either refuses. SendMessage stamps the message before handing
 * it to OnReceivedMessage, which keeps it in Last. WebServiceMethodResult is checked by turning a
 * result into its string form and building a new result from that string, as a receiver would.
 */
using System;
using System.Security.Principal;
using Common.Exceptions;
using Common.ServiceImplementations;
using Xunit;

namespace Tests.Common
{
	public class ServiceTests
	{
		class MailService : NonWebServiceServiceImplementationBase
		{
			public ServiceMailMessage Last;
			protected override bool IsValidUser(ServiceUser user) { return user.UserName == "ann" && user.IsAuthenticated; }
			protected override bool ServiceAndClientVersionsAreCompatible(string clientVersion) { return clientVersion == "2.0"; }
			protected override void OnReceivedMessage(ServiceUser user, ServiceMailMessage msg) { Last = msg; }
		}

		/// <summary>
		/// The user is built, given a version and rebuilt from its Document, so each test sees the
		/// user as it arrives after transfer rather than as the original object.
		/// </summary>
		static ServiceUser User(string name, string version)
		{
			ServiceUser sent = new ServiceUser(new GenericIdentity(name, "Basic"));
			sent.ClientVersion = version;
			return new ServiceUser(sent.Document);
		}

		[Fact]
		public void ServiceValidatesTheUserAndTakesItsMessage()
		{
			MailService service = new MailService();
			ServiceUser ann = User("ann", "2.0");
			// The identity's authentication type survives the Document round trip.
			Assert.Equal("Basic", ann.AuthenticationType);
			Assert.True(service.ServiceIsValid(ann));
			ServiceMailMessage msg = new ServiceMailMessage(ServiceMailMessageType.Unknown, "hello");
			msg.From = "ann";
			// The message reaches OnReceivedMessage, so Last holds it with the fields the base
			// filled in.
			service.SendMessage(ann, msg);
			Assert.Equal("hello", service.Last.Body);
			Assert.Equal("ann", service.Last.ReplyTo);
			// Routing gains a line ending with the name of the receiving service's type.
			Assert.EndsWith("MailService" + Environment.NewLine, service.Last.Routing);
			Assert.True((DateTime.Now - service.Last.DateTimeReceived).TotalMinutes < 1);
		}

		[Fact]
		public void ServiceRefusesStrangersAndOtherClientVersions()
		{
			MailService service = new MailService();
			// "bob" fails IsValidUser and gets InvalidUserException; "ann" with client version
			// "1.0" passes that check but fails the version check, which has its own exception.
			Assert.Throws<InvalidUserException>(() => service.ServiceIsValid(User("bob", "2.0")));
			Assert.Throws<ServiceAndClientVersionsAreIncompatibleException>(() => service.ServiceIsValid(User("ann", "1.0")));
		}

		[Fact]
		public void MethodResultEnvelopeCarriesResultsAndErrorsThroughXml()
		{
			WebServiceMethodResult sent = new WebServiceMethodResult(12.5m);
			// A decimal result survives ToString and the string constructor and is read back by
			// position.
			WebServiceMethodResult received = new WebServiceMethodResult(sent.ToString());
			Assert.Equal(WebServiceMethodResult.SuccessType.Successful, received.SuccessCode);
			Assert.Equal(12.5m, received.GetDecimalResultAt(0));

			// A result made from an exception is marked Failed and keeps the exception's message,
			// which the stored exception then exposes.
			WebServiceMethodResult failed = new WebServiceMethodResult(new WebServiceMethodResult(new InvalidOperationException("no disk")).ToString());
			Assert.Equal(WebServiceMethodResult.SuccessType.Failed, failed.SuccessCode);
			WebServiceMethodResultStoredException stored = new WebServiceMethodResultStoredException(failed);
			Assert.Equal("no disk", stored.Message);
			Assert.StartsWith("no disk", stored.DebugDescription);
			// A result built from just a Failed code keeps that code through the round trip.
			Assert.Equal(WebServiceMethodResult.SuccessType.Failed, new WebServiceMethodResult(new WebServiceMethodResult(WebServiceMethodResult.SuccessType.Failed).ToString()).SuccessCode);
		}
	}
}

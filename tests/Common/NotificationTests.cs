/*
 * Checks that a notifier delivers a change only to recipients registered for that notification
 * type, and stops delivering after removal. When its CanProvideNotifications override refuses,
 * nothing is delivered. View records each notification as the sender kind and the type.
 */
using System.Collections.Generic;
using Common.Notifiers;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	public class NotificationTests
	{
		class Document : NotifierBase
		{
			public bool Refuse;
			public void Change() { NotifyRecipientsOfChange(); }
			/// <summary>
			/// Refuse makes the notifier turn down every recipient.
			/// </summary>
			public override bool CanProvideNotifications(INotificationRecipient recipient, NotificationType notificationType) { return !Refuse; }
		}

		class View : INotificationRecipient
		{
			public List<string> Received = new List<string>();
			public void OnNotificationReceived(INotifier fromObject, NotificationType notificationType)
			{
				Received.Add((fromObject is Document ? "doc" : "?") + ":" + notificationType);
			}
		}

		[Fact]
		public void RegisteredRecipientsHearOfChangesUntilRemoved()
		{
			Document doc = new Document();
			View view = new View(), other = new View();
			doc.RegisterForNotifications(view, NotificationType.STATE_CHANGED);
			// Registered only for UNKNOWN, so the STATE_CHANGED notification does not reach it.
			doc.RegisterForNotifications(other, new[] { NotificationType.UNKNOWN });
			doc.Change();
			Assert.Equal(new[] { "doc:STATE_CHANGED" }, view.Received);
			Assert.Empty(other.Received);
			doc.RemoveFromNotifications(view, NotificationType.STATE_CHANGED);
			doc.Change();
			// Still one entry: the second change was not delivered.
			Assert.Single(view.Received);
		}

		[Fact]
		public void NotifierThatRefusesGetsNoRecipient()
		{
			Document doc = new Document { Refuse = true };
			View view = new View();
			// Registration is accepted, but with Refuse set no change is delivered.
			doc.RegisterForNotifications(view, NotificationType.STATE_CHANGED);
			doc.Change();
			Assert.Empty(view.Received);
			Assert.False(NotificationHelper.CanProvideNotifications(doc, view, NotificationType.STATE_CHANGED));
		}
	}
}

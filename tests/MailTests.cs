/*
 * Checks both ways of sending mail, a direct Email.Send and an Email component on a new object,
 * once one frame has run.
 */
using UnityEngine;
using Xunit;

public class MailTests : GameTest {
	[Fact]
	public void EmailSendsAMessageAndTheComponentSendsOneWhenItsSceneStarts () {
		string before = MailServer.Delivered;
		Email.Send("hello");
		new GameObject("Mailer").AddComponent<Email>();
		Run("wait 1");
		string delivered = MailServer.Delivered.Substring(before.Length);
		Assert.Contains("Subject: Subject\nhello\n", delivered);
		Assert.Contains("Subject: Subject\nYooooo\n", delivered);
	}
}

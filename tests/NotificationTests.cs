/*
 * Checks that posting a name calls the method of that name on each registered observer, whether or
 * not the method takes a Notification. The test also checks that the Hashtable reaches the
 * observer as data, that other names call nothing, and that the sender is not called.
 */
using System.Collections;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

public class PingWithNote : MonoBehaviour { public Notification got; void TestPing(Notification n) { got = n; } }
public class PingBare : MonoBehaviour { public int calls; void TestPing() { calls++; } }

public class NotificationTests : GameTest
{
	[Fact]
	public void PostedNameCallsThatMethodOnEveryObserver()
	{
		var withNote = new GameObject("a").AddComponent<PingWithNote>();
		var bare = new GameObject("b").AddComponent<PingBare>();
		var sender = new GameObject("s").AddComponent<PingBare>();
		NotificationCenter.DefaultCenter.AddObserver(withNote, "TestPing");
		NotificationCenter.DefaultCenter.AddObserver(bare, "TestPing");
		NotificationCenter.DefaultCenter.PostNotification(sender, "Other");
		Assert.Equal(0, bare.calls);
		NotificationCenter.DefaultCenter.PostNotification(sender, "TestPing", new Hashtable { { "k", 7 } });
		Assert.Equal(7, withNote.got.data["k"]);
		Assert.Equal(1, bare.calls);
		// The sender has a TestPing method but was never registered, so its count stays at zero.
		Assert.Equal(0, sender.calls);
	}
}

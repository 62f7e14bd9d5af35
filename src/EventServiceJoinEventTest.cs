/*
 * Checks joinEvent from a Unity scene: the first request expects a positive group id in its
 * result. The second, with argument 100000, expects its callback to receive null.
 */
using UnityEngine;

public class EventServiceJoinEventTest : MonoBehaviour {
	void Start () {
		new EventServiceAsync().joinEvent(300, 1, JoinEventSuccess);
		new EventServiceAsync().joinEvent(400, 100000, JoinEventFailed);
	}

	void Update () {
	
	}
	
	public void JoinEventSuccess(JoinEventResult result) {
		Assert.assertTrue("join event group id > 0", result.groupId > 0);
		Debug.Log("test complete");
	}
	
	public void JoinEventFailed(JoinEventResult result) {
		Assert.assertNull("joinevent", result);
		Debug.Log("test complete");
	}
}

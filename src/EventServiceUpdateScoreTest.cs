/*
 * Checks updateScore from a Unity scene: Start submits a score of 1000 for user 1 in event 1. The
 * callback asserts that the server reports rank 1 for event 1.
 */
using UnityEngine;

public class EventServiceUpdateScoreTest : MonoBehaviour {
	void Start () {
		// Every field is set explicitly, including the four member slots, so the request that is
		// sent is fully fixed.
		UpdateScoreParam param = new UpdateScoreParam();
		param.eventId = 1;
		param.userId = 1;
		param.score = 1000;
		param.scoreMultiple = 1;
		param.member1 = 0;
		param.member2 = 1;
		param.member3 = 2;
		param.member4 = -1;
		EventServiceAsync async = new EventServiceAsync();
		async.updateScore(param, this.UpdateScoreResultSuccess);
	}
	
	public void UpdateScoreResultSuccess(UpdateScoreResult result) {
		Assert.assertEquals("userRank is not equal to actual userRank", 1, result.userRank);
		Assert.assertEquals("EVENTID is not equal to actual EVENTID", 1, result.eventId);
		Debug.Log("test success complete");
	}
	
	public void UpdateScoreResultFailed(UpdateScoreResult result) {
		Assert.assertNull("UpdateScore", result);
		Debug.Log("test Failed complete");
	}
	
}

/*
 * Start calls getUserRank with fixed arguments, and the success callback asserts that the returned
 * count is 9. A second callback asserts a null result.
 */
using UnityEngine;

public class EventServiceGetUserRankTest : MonoBehaviour {

	void Start () {
		EventServiceAsync async = new EventServiceAsync();
		async.getUserRank(1, -1540856447, this.GetUserRankSuccess);
	}
	
	public void GetUserRankSuccess(GetUserRankResult result) {
		Assert.assertEquals("The count  is not equal to the atcual count", 9,  result.count);
		Debug.Log("test s complete");	
	}
	
	public void GetUserRankFailed(GetUserRankResult result) {
		Assert.assertNull("getUserRank", result);
		Debug.Log("test failed complete");	
	}
}

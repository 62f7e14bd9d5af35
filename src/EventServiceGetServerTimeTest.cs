using UnityEngine;

public class EventServiceGetServerTimeTest : MonoBehaviour {
	void Start () {
		EventServiceAsync async = new EventServiceAsync();
		async.getServerTime(this.GetServerTimeSuccess);
	}
	
	public void GetServerTimeSuccess(GetServerTimeResult result) {
		// Compares against the local clock at the moment the callback runs, so only a server time
		// that matches this exact tick passes.
		Assert.assertEquals("The server Date  is not equal to the atcual server Date ", System.DateTime.Now, result.nowTime);
		Debug.Log("test s complete");	
		}
}

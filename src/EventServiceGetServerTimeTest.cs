using UnityEngine;

public class EventServiceGetServerTimeTest : MonoBehaviour {
	void Start () {
		EventServiceAsync async = new EventServiceAsync();
		async.getServerTime(this.GetServerTimeSuccess);
	}
	
	public void GetServerTimeSuccess(GetServerTimeResult result) {
		// Compares against the local clock at the moment the callback runs, within a minute.
		Assert.assertTrue("The server Date  is not equal to the atcual server Date ", System.Math.Abs((System.DateTime.Now - result.nowTime).TotalMinutes) < 1);
		Debug.Log("test s complete");	
		}
}

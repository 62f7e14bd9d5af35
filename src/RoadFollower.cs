using UnityEngine;

public class RoadFollower : MonoBehaviour {
	public FollowCamera followCamera;
	public Path pathScript;
	public float speed;
	public float speedBackup;

	public float getTurningProgress () {
		throw new System.NotImplementedException();
	}

	public void setCurrentProportion (float proportion) {
		throw new System.NotImplementedException();
	}
}

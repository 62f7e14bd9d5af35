using UnityEngine;

/// <summary>
/// Carries the player's parent along pathScript at speed (units a second), facing along the road.
/// Moves by the path's change each frame, so an offset given to the carrier (a lift) is kept.
/// </summary>
public class RoadFollower : MonoBehaviour {
	public FollowCamera followCamera;
	public Path pathScript;
	public float speed;
	public float speedBackup;

	private float proportion;

	void Start () {
		followCamera = GetComponent<FollowCamera> ();
	}

	void Update () {
		if (pathScript == null || speed == 0) {
			return;
		}
		Vector3 from = pathScript.PointAt (proportion);
		proportion = Mathf.Min (1, proportion + speed * Player.dt / pathScript.length);
		Vector3 to = pathScript.PointAt (proportion);
		if (to != from) {
			transform.position += to - from;
			transform.rotation = Quaternion.LookRotation (to - from, Vector3.up);
		}
	}

	/// <summary>How far along the current (turning) path the carrier is, 0 to 1.</summary>
	public float getTurningProgress () {
		return proportion;
	}

	public void setCurrentProportion (float proportion) {
		this.proportion = proportion;
		if (pathScript != null) {
			transform.position = pathScript.PointAt (proportion);
		}
	}
}

using UnityEngine;

public class SelfRotation : MonoBehaviour {
	public  Vector3 rotation;
	public bool isStartRandomZ=false;
	// Use this for initialization
	void Start () {
		if(isStartRandomZ){
			// Gives a starting Z angle of 1 to 179 degrees, since the integer Range excludes its
			// upper bound.
			int angleZ=Random.Range(1,180);
			transform.localEulerAngles=new Vector3(0,0,angleZ);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by Player.dt rather than Time.deltaTime, so the spin follows the game's own
		// timestep.
		transform.Rotate(rotation * Player.dt);
	}
}

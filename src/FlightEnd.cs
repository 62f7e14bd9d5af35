using UnityEngine;

public class FlightEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {

			Debug.Log ("flight end!!!");
			// Starts the fall; the cloud effect is posted here regardless of FlightStatus's own
			// flag.
			Player.sharedPlayer().flightStatus.EndFlight();
			
			NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_CLOUD_EFFECT_SHOW);
		}
	}
}

using UnityEngine;

public class WhaleTrigger : MonoBehaviour {
	public GameObject whale;
	Player playerScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {
			Debug.Log("wahle");
			playerScript = Player.sharedPlayer();
			playerScript.WhaleStart();

			// Destroyed on the first player contact, so WhaleStart runs only once per trigger.
			Destroy(transform.gameObject);
		}
	}
}

/*
 * On entry, the Path at child 0 of the parent is corrected and handed to the player along with
 * xiangLevelName; leaving the trigger resets hasSwitchedToXiang.
 */
using UnityEngine;

public class XiangTrigger : MonoBehaviour {

	public string xiangLevelName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {
			transform.parent.GetChild(0).GetComponent<Path>().CorrectPath();
			Player player = Player.sharedPlayer();
			player.xiangLevelName = xiangLevelName;
			player.xiangPath = transform.parent.GetChild(0).GetComponent<Path>();
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {
			Player player = Player.sharedPlayer();
			player.hasSwitchedToXiang = false;
		}
	}
}

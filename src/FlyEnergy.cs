/*
 * An energy pickup: on player contact it plays the pickup particle, counts the stat, adds 0.5 plus
 * the skill bonus to flight energy (capped at 1.0 by AddFlightEnergy) and hides itself.
 */
using UnityEngine;

public class FlyEnergy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {
			Player.sharedPlayer().GetComponent<ToolParticleActiveManager>().CreateGetFlyEnergyParticle();
			Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_COLLECTION_FLIGTH_ENERGY, 1);
			Player.sharedPlayer().flightStatus.AddFlightEnergy(0.5f + ServiceFactory.SharedFactory.GetSkillService().GetFligthStatusEnergyBottleExtraUp());
			gameObject.SetActive(false);
		}
	}
}

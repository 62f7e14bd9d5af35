/*
 * A pooled trigger that starts flight when the player enters. On a first flight with no guide step
 * active it sets guide step 14; it then posts the flight-start notification, hides itself and
 * counts the stat.
 */
using UnityEngine;

public class Flightstarter : PoolObjectBehavior {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {

			if (ServiceFactory.SharedFactory.GetGuideService().GetIsFirstFly()) {

				if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == -1) {
					ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(14);
				}
			}

			NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.STATUS_FLIGHT_STATRTER);
			gameObject.SetActive(false);
			Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_STAR_FLIGHT_MODE, 1);
		}
	}

	/// <summary>
	/// On reuse from the pool, the starter is disabled whenever a guide step is active.
	/// </summary>
	public override void Reset (Transform bornTransform, Transform localTransform)
	{
		Debug.Log ("abcabcabcabc");
		if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() != -1) {
			gameObject.SetActive(false);
		}

	}

}

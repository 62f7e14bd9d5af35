using UnityEngine;

public class BadgePageController : MonoBehaviour {
	public static string FIRST_UNCOMPLETE_TASK_ID_KEY = "FIRST_UNCOMPLETE_TASK_ID_KEY";
	public static string BADGE_TASK_IS_NEW_KEY = "BADGE_TASK_IS_NEW_KEY";

	public void BadgePanelHide () {
		throw new System.NotImplementedException();
	}

	public void UpgradeBadge () {
		throw new System.NotImplementedException();
	}
}

using UnityEngine;

/// <summary>
/// The badge page: its first child is the panel; the upgrade goes to the badge service.
/// </summary>
public class BadgePageController : MonoBehaviour {
	public static string FIRST_UNCOMPLETE_TASK_ID_KEY = "FIRST_UNCOMPLETE_TASK_ID_KEY";
	public static string BADGE_TASK_IS_NEW_KEY = "BADGE_TASK_IS_NEW_KEY";

	public void BadgePanelHide () {
		transform.GetChild (0).gameObject.SetActive (false);
	}

	public void UpgradeBadge () {
		ServiceFactory.SharedFactory.GetBadgeService ().UpdateToNextBadge ();
	}
}

using UnityEngine;

/// <summary>
/// The badge page: its first child is the panel, shown and hidden by notification; the upgrade goes to the
/// badge service.
/// </summary>
public class BadgePageController : MonoBehaviour {
	public static string FIRST_UNCOMPLETE_TASK_ID_KEY = "FIRST_UNCOMPLETE_TASK_ID_KEY";
	public static string BADGE_TASK_IS_NEW_KEY = "BADGE_TASK_IS_NEW_KEY";

	void Start () {
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_BADGE_PANEL_SHOW);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_BADGE_PANEL_HIDE);
	}

	// UI_BADGE_PANEL_SHOW
	public void BadgePanelShow () {
		transform.GetChild (0).gameObject.SetActive (true);
	}

	// UI_BADGE_PANEL_HIDE
	public void BadgePanelHide () {
		transform.GetChild (0).gameObject.SetActive (false);
	}

	public void UpgradeBadge () {
		ServiceFactory.SharedFactory.GetBadgeService ().UpdateToNextBadge ();
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Navigation between pages (a component of the first scene's UI root). On UI_NAVIGATION_PAGE_SHOW
/// it hides the page shown and shows the asked one, handing on the data, and keeps the order of the
/// pages shown; home is the first. A page observes UI_NAVIGATION_SHOW/HIDE + its NavigationStep
/// name, which is also the name of its handler (e.g. UiNavigationShowEVENT_MARKET).
/// </summary>
public class NavigationController : MonoBehaviour {
	public static string UI_NAVIGATION_SHOW = "UiNavigationShow";
	public static string UI_NAVIGATION_HIDE = "UiNavigationHide";
	public static string CURRENT_NAVIGATION_KEY = "CURRENT_NAVIGATION_KEY";

	List<NavigationStep> pages = new List<NavigationStep> { NavigationStep.HOME_PAGE };

	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW);
	}

	void UiNavigationPageShow (Notification notification) {
		NavigationStep step = (NavigationStep)notification.data[CURRENT_NAVIGATION_KEY];
		NotificationCenter.DefaultCenter.PostNotification(this, UI_NAVIGATION_HIDE + pages[pages.Count - 1]);
		pages.Add(step);
		NotificationCenter.DefaultCenter.PostNotification(this, UI_NAVIGATION_SHOW + step, notification.data);
	}
}

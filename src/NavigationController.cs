/// <summary>
/// Navigation names: a page observes UI_NAVIGATION_SHOW/HIDE + its NavigationStep name, which is
/// also the name of its handler (e.g. UiNavigationShowEVENT_MARKET).
/// </summary>
public class NavigationController {
	public static string UI_NAVIGATION_SHOW = "UiNavigationShow";
	public static string UI_NAVIGATION_HIDE = "UiNavigationHide";
	public static string CURRENT_NAVIGATION_KEY = "CURRENT_NAVIGATION_KEY";
}

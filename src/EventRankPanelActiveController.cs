/// <summary>
/// Holds nothing but the EVENT_RANK_PAGE_MODE_KEY name as a static string.
/// </summary>
public class EventRankPanelActiveController {
	public static string EVENT_RANK_PAGE_MODE_KEY = "EVENT_RANK_PAGE_MODE_KEY";
}

/// <summary>
/// Holds nothing but the EVENT_ID_KEY name as a static string.
/// </summary>
public class EventPageActiveController {
	public static string EVENT_ID_KEY = "EVENT_ID_KEY";
}

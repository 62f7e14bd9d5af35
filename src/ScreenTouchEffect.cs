/// <summary>
/// Holds one key string, set to its own field name, for a position.
/// </summary>
public class ScreenTouchEffect {
	public static string POSITION_KEY = "POSITION_KEY";
}

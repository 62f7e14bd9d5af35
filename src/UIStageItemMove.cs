/// <summary>
/// Two static bool flags shared process-wide; the class keeps no instance state.
/// </summary>
public class UIStageItemMove {
	public static bool dragSwitch;
	public static bool isOnDrag;
}

/// <summary>
/// Holds string constants, each set to its own field name, usable as keys; the fields are static
/// but not readonly, so any code can reassign them.
/// </summary>
public class MarketCardController {
	public static string BUTTON_INDEX = "BUTTON_INDEX";
	public static string CARD_ID = "CARD_ID";
	public static string COST_VALUE = "COST_VALUE";
	public static string FREE_COIN_CARD_DAILY_SEND_KEY = "FREE_COIN_CARD_DAILY_SEND_KEY";
	public static string IS_COIN = "IS_COIN";
	public static string IS_FROM_RECRUIT = "IS_FROM_RECRUIT";
	public static string IS_PLAYER = "IS_PLAYER";
	public static string LEFT_FREE_COUNT = "LEFT_FREE_COUNT";
}

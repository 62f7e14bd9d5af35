using System.Collections.Generic;

/// <summary>
/// Cheat input (buttons add 0 or 1 to cheatsList) and the cards selected for feeding.
/// </summary>
public class GeneralControler {
	public static List<string> cheatsList = new List<string>();
	public static List<Card> selectCards = new List<Card>();

	public static void CheatsAdd_0 () {
		cheatsList.Add("0");
	}

	public static void CheatsAdd_1 () {
		cheatsList.Add("1");
	}
}

using UnityEngine;

/// <summary>
/// Character card info: child 0 shows the card's level, child 1 the price of its next upgrade ("￥" for a paid
/// step, empty at the top level).
/// </summary>
public class SeerRefreshCardInfo : MonoBehaviour {
	public void InitLableData (Card card) {
		transform.GetChild(0).GetComponent<UILabel>().text = card.level.ToString();
		UILabel price = transform.GetChild(1).GetComponent<UILabel>();
		price.text = "";
		PlayerUpgradeInfo info = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(card.characterId);
		if (card.level < info.levelInfoList.Count) {
			PlayerLevelInfo next = info.levelInfoList[card.level];
			price.text = (next.levelType == 1 ? "￥" : "") + next.levelCost;
		}
	}
}

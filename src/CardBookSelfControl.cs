using UnityEngine;

/// <summary>
/// A character's card in the book; child 1 shows the character's name.
/// </summary>
public class CardBookSelfControl : MonoBehaviour {
	public int characterID;
	public bool isCanClick;

	public void RefreshBookData (int characterId, bool isNew) {
		characterID = characterId;
		transform.GetChild(1).GetComponent<UILabel>().text = PlayerDataProvider.getPlayers()[characterId]["name"].ToString();
	}
}

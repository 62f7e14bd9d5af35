using UnityEngine;

public class CardBookSelfControl : MonoBehaviour {
	public int characterID;
	public bool isCanClick;

	public void RefreshBookData (int characterId, bool isNew) {
		throw new System.NotImplementedException();
	}
}

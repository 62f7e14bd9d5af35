using UnityEngine;

public class PetBookSelfControl : MonoBehaviour {
	public int PetID;
	public bool isCanClick;

	public void RefreshBookData (int petId) {
		throw new System.NotImplementedException();
	}
}

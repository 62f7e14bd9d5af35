using UnityEngine;

/// <summary>
/// A pet's card in the book; child 1 shows the pet's name.
/// </summary>
public class PetBookSelfControl : MonoBehaviour {
	public int PetID;
	public bool isCanClick;

	public void RefreshBookData (int petId) {
		PetID = petId;
		transform.GetChild(1).GetComponent<UILabel>().text = ServiceFactory.SharedFactory.GetPetDataService().GetPet(petId).name;
	}
}

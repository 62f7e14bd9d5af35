/*
 * Pet version: rotates the big model, sets a nested child's layer, and refreshes the parent's pet
 * panel with the centered slot's pet id.
 */
using UnityEngine;

public class UI3dDragSliderManagerForPet : UI3dDragSliderManager {

	public override void SetModelLayer (GameObject model, GameObject sliderItem)
	{
		model.transform.eulerAngles = new Vector3(0,-180,0);
		model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
		
		transform.parent.GetComponent<UIPetPanelRefresh>().RefreshData(sliderItem.GetComponent<SliderDataSetForPet>().pet.id);
	}

}

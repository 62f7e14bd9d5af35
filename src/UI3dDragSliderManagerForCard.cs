using UnityEngine;

public class UI3dDragSliderManagerForCard : UI3dDragSliderManager {
	// Like the pet slider: the character faces the camera on the UI model layer.
	public override void SetModelLayer (GameObject model, GameObject sliderItem) {
		model.transform.eulerAngles = new Vector3(0,-180,0);
		model.layer = 8;
	}
}

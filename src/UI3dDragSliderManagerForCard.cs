using UnityEngine;

public class UI3dDragSliderManagerForCard : UI3dDragSliderManager {
	public override void SetModelLayer (GameObject model, GameObject parentIndex) {
		throw new System.NotImplementedException();
	}
}

/*
 * At start, doubles the label's font size and halves the object's scale, so text keeps its
 * on-screen size but renders twice as large. Width and height are doubled only where the label
 * does not size itself: both for shrink and clamp, width only for resize-height, neither for
 * resize-freely.
 */
using UnityEngine;

public class UILableCleaner : MonoBehaviour {
	
	// Use this for initialization
	void Start() {
		UILabel label = GetComponent<UILabel>();
		Debug.Log(label.font);

		if (label.overflowMethod == UILabel.Overflow.ShrinkContent)
		{
			CommonUse();
			label.width = label.width * 2;
			label.height = label.height * 2;
		}
		else if (label.overflowMethod == UILabel.Overflow.ClampContent)
		{
			CommonUse();
			label.width = label.width * 2;
			label.height = label.height * 2;
		}
		else if (label.overflowMethod == UILabel.Overflow.ResizeFreely)
		{
			CommonUse();
		}
		else if (label.overflowMethod == UILabel.Overflow.ResizeHeight)
		{
			CommonUse();
			label.width = label.width * 2;
		}else{
			Debug.LogError("Impossibility!");
		}
		
		label.SetDirty();
	}
	
	void CommonUse(){
		UILabel label = GetComponent<UILabel>();
		// E.g. font size 20 at scale 1 becomes 40 at scale 0.5.
		transform.localScale = new Vector3(transform.localScale.x/2f,transform.localScale.y/2f,transform.localScale.z/2f);
		label.fontSize = label.fontSize * 2;
	}
}

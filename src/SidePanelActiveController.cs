using UnityEngine;

/// <summary>
/// Shows or hides its first child; the private methods can be called only by name, such as through
/// messages.
/// </summary>
public class SidePanelActiveController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.Log(name+"aaaaaaaaaaaaaaa");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void SidePanelShow(){
		transform.GetChild(0).gameObject.SetActive(true);
	}
	
	private void SidePanelHide(){
		transform.GetChild(0).gameObject.SetActive(false);
	}
}

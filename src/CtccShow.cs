using UnityEngine;

/// <summary>
/// Shows the first child when the screen starts.
/// </summary>
public class CtccShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.GetChild(0).gameObject.SetActive(true);
    }

}

using UnityEngine;

/// <summary>
/// This class holds no behaviour.
/// </summary>
public class ResultDistance : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// Click handler with no body.
/// </summary>
public class StartGame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick()
	{
		
	}
}

using UnityEngine;

/// <summary>
/// Handlers with no body.
/// </summary>
public class StartGameStep : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartGame()
	{
	}
	
	public void ReturnHome()
	{
	}
}

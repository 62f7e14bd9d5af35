using UnityEngine;

/// <summary>
/// Holds waypoint transforms only and has no behaviour of its own.
/// </summary>
public class Zroad : MonoBehaviour {

	//追踪对象
	public Transform[]	 aWaypoint;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Draws a 100x100 button at (50, 50) that loads SceneForPaishouFinalTang when clicked.
 */
using UnityEngine;

public class TestLoadScene : MonoBehaviour
{
	
	void Start ()
	{
	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (50, 50, 100, 100), "aaa")) {
			Application.LoadLevel ("SceneForPaishouFinalTang");
		}
	}
}

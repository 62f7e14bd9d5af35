/*
 * A component whose KillEnlarge disables it by setting its own enabled to false.
 */
using UnityEngine;

public class Enlarge : MonoBehaviour {
	public void KillEnlarge () {
		enabled = false;
	}
}

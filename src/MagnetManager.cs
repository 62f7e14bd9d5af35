/*
 * Turns the magnet off by disabling this component; nothing else changes.
 */
using UnityEngine;

public class MagnetManager : MonoBehaviour {
	public void KillMagnet () {
		enabled = false;
	}
}

/*
 * Ends the shield by disabling this component; nothing else changes.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
	public void KillShield () {
		enabled = false;
	}
}

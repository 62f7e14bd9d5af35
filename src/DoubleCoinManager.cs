/*
 * A component whose KillDoubleCoin disables it by setting its own enabled to false.
 */
using UnityEngine;

public class DoubleCoinManager : MonoBehaviour {
	public void KillDoubleCoin () {
		enabled = false;
	}
}

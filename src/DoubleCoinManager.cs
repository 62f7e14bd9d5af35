using UnityEngine;

public class DoubleCoinManager : MonoBehaviour {
	public void KillDoubleCoin () {
		throw new System.NotImplementedException();
	}
}

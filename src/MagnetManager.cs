using UnityEngine;

public class MagnetManager : MonoBehaviour {
	public void KillMagnet () {
		throw new System.NotImplementedException();
	}
}

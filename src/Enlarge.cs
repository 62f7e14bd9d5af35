using UnityEngine;

public class Enlarge : MonoBehaviour {
	public void KillEnlarge () {
		throw new System.NotImplementedException();
	}
}

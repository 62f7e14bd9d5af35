using UnityEngine;

public class Shield : MonoBehaviour {
	public void KillShield () {
		throw new System.NotImplementedException();
	}
}

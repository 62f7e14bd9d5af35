using UnityEngine;

public class SeerRefreshCardInfo : MonoBehaviour {
	public void InitLableData (Card card) {
		throw new System.NotImplementedException();
	}
}

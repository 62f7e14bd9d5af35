using UnityEngine;

public class ToolTimerSelfControl : MonoBehaviour {
	public void StartCountDown (float duration) {
		throw new System.NotImplementedException();
	}
}

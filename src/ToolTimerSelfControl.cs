using UnityEngine;

/// <summary>
/// A power-up icon: shown while its tool lasts, hidden when the time runs out.
/// </summary>
public class ToolTimerSelfControl : MonoBehaviour {
	private float timeLeft;

	public void StartCountDown (float duration) {
		timeLeft = duration;
		gameObject.SetActive(true);
	}

	void Update () {
		// Counts in the run's timestep, so a paused run keeps its power-ups.
		timeLeft -= Player.dt;
		if (timeLeft <= 0) {
			gameObject.SetActive(false);
		}
	}
}

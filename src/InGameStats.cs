using UnityEngine;

/// <summary>
/// On the player: hands the run's task counts on to the task service.
/// </summary>
public class InGameStats : MonoBehaviour {
	public void UpdateStats (string targetType, int count) {
		ServiceFactory.SharedFactory.GetTaskService ().OnKPIChanged (targetType, count);
	}
}

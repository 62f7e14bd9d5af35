using UnityEngine;

/// <summary>
/// The Claim button of a daily task row: hands the task id, which its slot is named by, to the task page.
/// </summary>
public class DailyTaskClaimButton : MonoBehaviour
{
	//领取
	void DailyTaskGetReward ()
	{
		Transform taskSlot = transform.parent.parent;
		taskSlot.GetComponentInParent<SeerTaskPageController> ().DailyTaskGetReward (int.Parse (taskSlot.name));
	}
}

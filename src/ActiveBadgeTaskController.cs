/*
 * Shows the energy-ball ("challange ball") slots for the active badge when the
 * UI_SHOW_CHALLANGE_BALL notification arrives. Start caches the ball service and the slot list, so
 * it must run before the first notification. The handler reads the first uncompleted task id and
 * the "is new" flag from the notification data. It asks the service for the balls, sets each
 * slot's cutoff alpha to that ball's percentage, and then uses the sum of the percentages to show
 * or hide a seconds countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActiveBadgeTaskController : MonoBehaviour
{
	
	private IChallangeBallService challangeBallService;
	
	private GameObject challangeList;

	// Use this for initialization
	void Start ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_SHOW_CHALLANGE_BALL);
		
		// 获得服务
		challangeBallService = ServiceFactory.SharedFactory.GetChallangeBallService ();
		// 获得任务列表
		challangeList = transform.GetChild (0).GetChild (3).GetChild (1).gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	// 显示能量球
	public void ShowChallangeBall (Notification notif)
	{
		float percentageSum = 0;
		int activeBadgeFirstUncompleteTaskId = (int)notif.data [BadgePageController.FIRST_UNCOMPLETE_TASK_ID_KEY];
		bool badgeTaskIsNew = (bool)notif.data [BadgePageController.BADGE_TASK_IS_NEW_KEY];
		
		// Ball i drives child i of challangeList, so the list needs at least as many children as
		// the service returns balls.
		IList<ChallangeBall> soltList = challangeBallService.GetChallangeBalls (activeBadgeFirstUncompleteTaskId, badgeTaskIsNew);
		// 配置能量球100%，最大为200%
		for (int i=0; i<soltList.Count; i++) {
			GameObject challangeSolt = challangeList.transform.GetChild (i).gameObject;
			challangeSolt.transform.GetChild (2).GetComponent<IconCutOffBlendModifier> ().alpha = soltList [i].percentage;
			percentageSum += soltList [i].percentage;
		}
		
		// The countdown shows the seconds left in the current ball. A sum of 0.25 shows (1 - 0.25)
		// * 60 = "45". A sum of 1.5 falls to the next branch and shows (1 - 0.5) * 60 = "30". A
		// sum of 2 or more hides both labels.
		if (percentageSum < 1) {
			// 配置倒计时
			transform.GetChild (0).GetChild (3).GetChild (0).GetComponent<UILabel> ().text = ((1 - percentageSum) * 60).ToString ("f0"); // 秒
			transform.GetChild (0).GetChild (3).GetChild (0).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (3).GetChild (3).gameObject.SetActive (true); // 秒
		} else if (percentageSum >= 0 && percentageSum < 2) {
			// 配置倒计时
			transform.GetChild (0).GetChild (3).GetChild (0).GetComponent<UILabel> ().text = ((1 - (percentageSum - 1)) * 60).ToString ("f0"); // 秒
			transform.GetChild (0).GetChild (3).GetChild (0).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (3).GetChild (3).gameObject.SetActive (true); // 秒
		} else if (percentageSum >= 2) {
			// 隐藏倒计时
			transform.GetChild (0).GetChild (3).GetChild (0).gameObject.SetActive (false);
			transform.GetChild (0).GetChild (3).GetChild (3).gameObject.SetActive (false); // 秒
		}
	}
}

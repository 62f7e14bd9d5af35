/*
 * Builds and updates the daily task panel. Start subscribes to the show, hide, coin-shortage-hide
 * and refresh notifications, caches the task service and the panel objects, and builds the rows
 * once. RefreshDailyTasks replaces every row with a fresh prefab per task for today, stacked
 * downward, and fills each row's reward, description, progress bar and button state from the task
 * service. DailyTaskGetReward collects a task's rewards, marks the task as collected and rebuilds
 * the rows, so the claimed button appears at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 类名： 任务页面控制
// 职责： 控制任务页面的显示，刷新任务列表，领取任务奖励等等。
public class SeerTaskPageController : MonoBehaviour
{
	
	/// <summary>
	/// Static, so its value is shared by all instances. This class only ever sets it to false: in
	/// Start, TaskPanelShow and TaskPanelHide.
	/// </summary>
	public static bool isFromTaskPage;
	
	private ITaskService taskService;
	
	private GameObject taskActiveController;
	
	private GameObject dailyTaskList;
	
	/// <summary>
	/// Local position of row 0. Row i sits at y = 222.7572 - i * 145.52661, so row 2 lands near
	/// -68.296.
	/// </summary>
	private Vector3 dailyTaskRowInitialPosition = new Vector3 (-12.01931f, 222.7572f, 0);
	
	private float dailyTaskRowIntravelY = 145.52661f;
	
	/// <summary>
	/// Full width of a progress bar sprite. The width drawn is 210 * current / target, so 3 of 5
	/// gives 126. It is not clamped, so a count above the target draws wider than 210.
	/// </summary>
	private int dailyTaskSlotMaxLength = 210;
	
	void Start ()
	{
		// 添加消息订阅
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_TASK_PANEL_SHOW);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_TASK_PANEL_HIDE);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_TASK_PANEL_COIN_SHORTAGE_HIDE);
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.UI_REFRESH_DAILY_TASK_LIST);
		
		// 获得服务
		taskService = ServiceFactory.SharedFactory.GetTaskService ();
		
		taskActiveController = transform.GetChild (0).gameObject;
		dailyTaskList = taskActiveController.transform.GetChild (0).gameObject;

		RefreshDailyTasks ();
		isFromTaskPage = false;
	}
	
	// 刷新任务栏
	public void RefreshDailyTasks ()
	{
		IList<Task> dailyTasks = taskService.GetTodayDailyTasks ();
		
		// 删除原来的任务
		GameObject taskRowParent = dailyTaskList.transform.GetChild (0).GetChild (0).gameObject;
		// Destroy only takes effect at the end of the frame. DetachChildren empties the parent at
		// once, so the new rows are not mixed with the old ones that are still alive.
		if (taskRowParent.transform.childCount > 0) {
			for (int i = 0; i < taskRowParent.transform.childCount; i++) {
				Destroy (taskRowParent.transform.GetChild (i).gameObject);
			}
			taskRowParent.transform.DetachChildren (); // 释放子控件
		}
		
		// 有任务生成新的任务
		if (dailyTasks.Count != 0) {
			
			for (int i = 0; i < dailyTasks.Count; i++) {
				// Each row is a new instance of the SeerTaskRow prefab from Resources, parented
				// under taskRowParent with its scale reset to one.
				GameObject seerTaskRow = (GameObject)Instantiate (Resources.Load ("SeerUIPrefabs/SeerTaskRow"));
				seerTaskRow.transform.parent = taskRowParent.transform;
				seerTaskRow.transform.localPosition = new Vector3 (dailyTaskRowInitialPosition.x, dailyTaskRowInitialPosition.y - (i * dailyTaskRowIntravelY), dailyTaskRowInitialPosition.z);
				seerTaskRow.transform.localScale = Vector3.one;
				
				// Only the first reward of each task is shown on the row, while DailyTaskGetReward
				// collects all of them.
				GameObject taskSlot = seerTaskRow.transform.GetChild (0).gameObject;
				
				// 配置奖励图片
				SetRewardIcon (taskSlot.transform.GetChild (0).GetComponent<UISprite> (), dailyTasks [i].rewards [0].rewardType);
				
				// 配置奖励数目
				taskSlot.transform.GetChild (6).GetComponent<UILabel> ().text = "x" + dailyTasks [i].rewards [0].rewardCount;
				
				// 配置任务描述
				taskSlot.transform.GetChild (1).GetComponent<UILabel> ().text = dailyTasks [i].disc.ToString ();
				
				// 配置进度条数字
				int currentTaskCount = taskService.GetTaskProgressCurrentCount (dailyTasks [i].id);
				taskSlot.transform.GetChild (2).GetComponent<UILabel> ().text = currentTaskCount + "/" + dailyTasks [i].targetCount;
				
				// 配置进度条
				float sliderPercentage = (float)(currentTaskCount) / dailyTasks [i].targetCount;
				// Both bars get the same width; the branch below decides which one is active.
				// Child 3 is the completed bar and child 4 is the in-progress bar.
				taskSlot.transform.GetChild (3).GetChild (0).GetComponent<UISprite> ().width = (int)(dailyTaskSlotMaxLength * sliderPercentage);
				taskSlot.transform.GetChild (4).GetChild (0).GetComponent<UISprite> ().width = (int)(dailyTaskSlotMaxLength * sliderPercentage);
				
				// 配置任务按钮状态:未完成while未领取     完成且未领取     完成且已领取
				
				// 不管是否完成，都先把进度条调到正确位置
				
				// -- 未完成
				if (!taskService.GetTaskIsComplete (dailyTasks [i].id)) {
					
					// Button children under child 5: 0 means in progress, 1 means claimable and 2
					// means claimed. Each branch activates exactly one of them.
					taskSlot.transform.GetChild (3).gameObject.SetActive (false);
					taskSlot.transform.GetChild (4).gameObject.SetActive (true);
					
					taskSlot.transform.GetChild (5).GetChild (0).gameObject.SetActive (true);
					taskSlot.transform.GetChild (5).GetChild (1).gameObject.SetActive (false);
					taskSlot.transform.GetChild (5).GetChild (2).gameObject.SetActive (false);
				} else {
					
					taskSlot.transform.GetChild (3).gameObject.SetActive (true);
					taskSlot.transform.GetChild (4).gameObject.SetActive (false);
					// -- 完成且未领取
					if (!taskService.GetTaskIsGetReward (dailyTasks [i].id)) {
						taskSlot.transform.GetChild (5).GetChild (0).gameObject.SetActive (false);
						taskSlot.transform.GetChild (5).GetChild (1).gameObject.SetActive (true);
						taskSlot.transform.GetChild (5).GetChild (2).gameObject.SetActive (false);
					} 
					// -- 完成且已领取
					else {
						taskSlot.transform.GetChild (5).GetChild (0).gameObject.SetActive (false);
						taskSlot.transform.GetChild (5).GetChild (1).gameObject.SetActive (false);
						taskSlot.transform.GetChild (5).GetChild (2).gameObject.SetActive (true);
					}
				}
				
				// 设置领取的id名称
				taskSlot.name = dailyTasks [i].id.ToString ();
			}
		}
	}
	
	// 根据奖励类型设置奖励图标
	private void SetRewardIcon (UISprite sprite, string rewardType)
	{
		
		// Keeps the original atlas and sprite name so that t008 and t009 can restore them. Any
		// other type switches to the atlas of the sprite's first child. A type that matches no
		// branch keeps that borrowed atlas with the old sprite name.
		string mSpriteName = sprite.spriteName;
		UIAtlas mUIAtlas = sprite.atlas;
		
		// 借用TaskRewardAltas的图片
		sprite.atlas = sprite.transform.GetChild (0).GetComponent<UISprite> ().atlas;
		
		// 根据奖励类型，设置确定的icon
		// 赏金
		if (rewardType == "t001") {
			sprite.spriteName = "saiqianzhunbei_chongci";
		}
		// 双倍积分
		else if (rewardType == "t002") {
			sprite.spriteName = "saiqianzhunbei_shuangbeijifen";
		}
		// 保留原有图片
		else if (rewardType == "t008" || rewardType == "t009") {
			sprite.atlas = mUIAtlas;
			sprite.spriteName = mSpriteName;
		}
		else if (rewardType == "t100") {
			sprite.spriteName = "saiqianzhunbei_duochongzhaohuan";
		}
		else if (rewardType == "t101") {
			sprite.spriteName = "saiqianzhunbei_tuowei";
		}
	}

	// 领取每日任务奖励
	public void DailyTaskGetReward (int taskId)
	{
		// 获得对应任务
		Task task = taskService.GetAssignTask (taskId);
		// 调用Reward服务实现对应奖励领取
		for (int i=0; i<task.rewards.Count; i++) {
			// Each reward goes to the reward service in list order before the task is marked as
			// collected.
			ServiceFactory.SharedFactory.GetRewardService ().CollectReward (task.rewards [i].rewardType, task.rewards [i].rewardCount);
		}
		// 设置该任务已领取
		taskService.SetTaskIsGetReward (taskId, true);
		// 刷新任务
		RefreshDailyTasks ();
		
		// The success message pops at offset (0, 120, 0), after the rows have been rebuilt.
		Vector3 v = new Vector3 (0, 120, 0);
		ConmonPop.passShowSimpleMessage (this, v, "领取成功", true);  //领取成功
	}
	    
	// UI_TASK_PANEL_SHOW
	public void TaskPanelShow ()
	{
		// The panel is activated before the rows are rebuilt.
		taskActiveController.SetActive (true);
		
		isFromTaskPage = false;
		
		RefreshDailyTasks ();
	}
	
	// UI_TASK_PANEL_HIDE
	public void TaskPanelHide ()
	{
		taskActiveController.SetActive (false);
		
		isFromTaskPage = false;
	}
	
	// UI_TASK_PANEL_COIN_SHORTAGE_HIDE
	public void TaskPanelCoinShortageHide ()
	{
		// Unlike TaskPanelHide, this leaves isFromTaskPage unchanged.
		taskActiveController.SetActive (false);
	}

	public enum TaskPageState
	{
		None = 0,
	}
}

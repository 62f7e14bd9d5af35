/*
 * Xunit tests that drive the game's task system through its services and through controllers built
 * from prefab text by the base class's Scene helper. Each test gets a fresh task service because
 * the base constructor clears the shared factory, so progress from one test never reaches another.
 * A test calls KPI and reward methods on the services, posts notifications or sends messages to
 * the built objects, and then reads back labels, sprites, positions and active flags. Most tests
 * end by checking that nothing written to the host log mentions an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

public class TaskTests : GameTest
{
	/// <summary>
	/// Looked up again on every use, so it always returns the service of the factory created after
	/// the base constructor's reset.
	/// </summary>
	static ITaskService Tasks { get { return ServiceFactory.SharedFactory.GetTaskService(); } }

	/// <summary>
	/// Fails if any logged line contains the text "Exception", which catches errors that a
	/// controller logged instead of throwing.
	/// </summary>
	static void NoErrors() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }

	[Fact]
	public void RewardPanelShowsOneCardPerRewardAndConfirmHidesIt()
	{
		// The panel has a Panel child with a Content container, and one reward card is placed in
		// Content per reward.
		var go = Scene("RewardPanel", "RewardPanel : RewardPanelController\n  -Panel\n    Content\n");
		// One frame passes so the new scene object has been through a frame before any
		// notification reaches it.
		Host.Frame();
		var task = new Task { id = 71, rewards = new List<TaskReward> { new TaskReward { rewardType = "d010", rewardCount = 300 }, new TaskReward { rewardType = "d011", rewardCount = 20 } } };
		// The controller reads the task from the hashtable under GET_REWARD_TASK_KEY and builds
		// the cards from its rewards list.
		NotificationCenter.DefaultCenter.PostNotification(go.transform, NotificationConstant.UI_GET_REWARD_PANEL_SHOW, new Hashtable { { TaskService.GET_REWARD_TASK_KEY, task } });
		Transform panel = go.transform.GetChild(0), content = panel.GetChild(0);
		Assert.True(panel.gameObject.activeSelf);
		Assert.Equal(2, content.childCount);
		Transform coin = content.GetChild(0), diamond = content.GetChild(1);
		// With two cards, the first stays at x 0 and the second sits one step of 77.9054 to the
		// left.
		Assert.Equal(new Vector3(0, -50, 0), coin.localPosition);
		Assert.Equal(new Vector3(-77.9054f, -50, 0), diamond.localPosition);
		Assert.Equal(new[] { "renwu_jinbi", "金币", "300" }, new[] { coin.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName, coin.GetChild(1).GetComponent<UILabel>().text, coin.GetChild(2).GetComponent<UILabel>().text });
		Assert.Equal(new[] { "goumaichenggong_zuanshi", "钻石", "20" }, new[] { diamond.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName, diamond.GetChild(1).GetComponent<UILabel>().text, diamond.GetChild(2).GetComponent<UILabel>().text });
		// Two more rewards of the same type as the first are added, so every reward gets its own
		// card even when types repeat.
		task.rewards.Add(new TaskReward { rewardType = "d010", rewardCount = 1 });
		task.rewards.Add(new TaskReward { rewardType = "d010", rewardCount = 2 });
		NotificationCenter.DefaultCenter.PostNotification(go.transform, NotificationConstant.UI_GET_REWARD_PANEL_SHOW, new Hashtable { { TaskService.GET_REWARD_TASK_KEY, task } });
		// The x positions alternate around the centre: 0, then -1, +1 and -2 steps of 77.9054, so
		// the fourth card is at -155.8108.
		Assert.Equal(new[] { 0f, -77.9054f, 77.9054f, -155.8108f }, new[] { 0, 1, 2, 3 }.Select(i => content.GetChild(i).localPosition.x));   // four cards, none on another
		go.SendMessage("ConfirmCollectReward");
		Assert.False(panel.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TaskCompletesAtItsTargetAndMainTasksRunInSequence()
	{
		// Two super jumps leave task 102 one short of done, and the third completes it, so its
		// target is 3.
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_SUPER_JUMP_EFFECTION, 2);
		Assert.Equal(2, Tasks.GetTaskProgressCurrentCount(102));
		Assert.False(Tasks.GetTaskIsComplete(102));
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_SUPER_JUMP_EFFECTION, 1);
		Assert.True(Tasks.GetTaskIsComplete(102));
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_SUPER_JUMP_EFFECTION, 1);
		// A fourth jump still reads 3, so progress stops at the target and does not keep counting.
		Assert.Equal(3, Tasks.GetTaskProgressCurrentCount(102));
		// Task 101 stays at 0 because it counts a different KPI type.
		Assert.Equal(0, Tasks.GetTaskProgressCurrentCount(101));
		// Main task 2 counts only once task 1's reward is taken.
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_START_SPRINT_USE, 1);
		Assert.Equal(0, Tasks.GetTaskProgressCurrentCount(2));
		// The look KPI is credited and task 1's reward is taken, which moves the main step from 0
		// to 1 and makes task 2 the current main task.
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_LOOK_SCORE_ADDITION, 1);
		Tasks.SetTaskIsGetReward(1, true);
		Assert.Equal(1, Tasks.GetMainTasksStep());
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_START_SPRINT_USE, 1);
		Assert.True(Tasks.GetTaskIsComplete(Tasks.GetMainTasks().id));
		Assert.Equal(2, Tasks.GetMainTasks().id);
	}

	/// <summary>
	/// Returns the UILabel text of a node and throws if the node has no UILabel.
	/// </summary>
	static string Text(Transform t) { return t.GetComponent<UILabel>().text; }

	[Fact]
	public void ScoreBreakdownListsEveryBonusAndCountsTheLook()
	{
		ServiceFactory f = ServiceFactory.SharedFactory;
		// Pins lineup, pet, tail and badge to known values so each bonus row shows a fixed name
		// and multiplier.
		f.GetLineUpService().ChangeToLineup(1, 2);
		f.GetPetDataService().UsePet(0);
		PreviewLabs.PlayerPrefs.SetInt(TailService.USED_TAIL_ID_KEY, 0, true);
		f.GetBadgeService().UpdateToNextBadge();
		// The at suffix makes "Row" + at + "0;0" read as localPosition 0;0;0, so the three card
		// rows sit at y 0, -40 and -80 and the pet and tail block at -120.
		string row = "\n          Name : UILabel\n          X\n          Value : UILabel", at = " : Transform localPosition=0;";
		string description = "ScoreDetail : ScoreMultipleDetailController\n  -Panel\n    A\n    B\n    Base\n      Value : UILabel\n    Body\n      Cards"
			+ "\n        Row" + at + "0;0" + row + "\n        Row" + at + "-40;0" + row + "\n        Row" + at + "-80;0" + row + "\n      PetTail" + at + "-120;0\n        Pet" + row + "\n        Tail" + row
			+ "\n        -None\n        C\n        D\n        Skills : UILabel\n        Anchor\n      Badge\n        Named" + row + "\n        NoBadge\n";
		var detail = Scene("ScoreDetail", description);
		Host.Frame();
		NotificationCenter.DefaultCenter.PostNotification(detail.transform, NotificationConstant.UI_SCORE_MULTIPLE_DETAIL_SHOW);
		Transform panel = detail.transform.GetChild(0), cards = panel.GetChild(3).GetChild(0), petTail = panel.GetChild(3).GetChild(1), badge = panel.GetChild(3).GetChild(2);
		Assert.True(panel.gameObject.activeSelf);
		// The Base row shows the total multiplier, 2.4, in this setup.
		Assert.Equal("2.4", Text(panel.GetChild(2).GetChild(0)));
		Assert.Equal(new[] { "Saixiaoxi", "x1.0", "Kalulu", "x1.0" }, new[] { Text(cards.GetChild(0).GetChild(0)), Text(cards.GetChild(0).GetChild(2)), Text(cards.GetChild(1).GetChild(0)), Text(cards.GetChild(1).GetChild(2)) });
		// Only two lineup slots hold cards, so the third row is hidden.
		Assert.False(cards.GetChild(2).gameObject.activeSelf);
		Assert.Equal(new[] { "Pebble", "x0.1", "Clear", "x0.1" }, new[] { Text(petTail.GetChild(0).GetChild(0)), Text(petTail.GetChild(0).GetChild(2)), Text(petTail.GetChild(1).GetChild(0)), Text(petTail.GetChild(1).GetChild(2)) });
		Assert.Equal("Score multiplier +0.1\n", Text(petTail.GetChild(5)));
		Assert.Equal(new[] { "Bronze", "x0.1" }, new[] { Text(badge.GetChild(0).GetChild(0)), Text(badge.GetChild(0).GetChild(2)) });
		Assert.False(badge.GetChild(1).gameObject.activeSelf);
		// Opening the detail panel counts one step of the look KPI toward main task 1.
		Assert.Equal(1, Tasks.GetTaskProgressCurrentCount(1));
		Assert.Equal(new Vector3(8, -80, 0), petTail.localPosition);   // cards in rows 0 and 1: the pet and tail block takes row 2

		// Slot 1 is set to -1 and slot 2 gets card 2, leaving a gap in the middle row.
		f.GetLineUpService().ChangeToLineup(1, -1);
		f.GetLineUpService().ChangeToLineup(2, 2);   // cards in rows 0 and 2: the block stays below them
		var apart = Scene("ScoreDetail2", description);
		Host.Frame();
		apart.SendMessage("ScoreMultipleDetailShow");
		// Here the block keeps the (0,-120,0) position from the description, while the earlier
		// layout moved it to (8,-80,0).
		Assert.Equal(new Vector3(0, -120, 0), apart.transform.GetChild(0).GetChild(3).GetChild(1).localPosition);
		NoErrors();
	}

	/// <summary>
	/// Searches the Rows container four levels under the page for a row whose first child is named
	/// after the task id. It returns that child, or null when no row matches.
	/// </summary>
	static Transform Row(GameObject page, int id)
	{
		Transform rows = page.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0);
		for (int i = 0; i < rows.childCount; i++)
			if (rows.GetChild(i).GetChild(0).name == id.ToString()) return rows.GetChild(i).GetChild(0);
		return null;
	}

	[Fact]
	public void DailyTaskPageListsRowsAndGrantsEveryRewardOnce()
	{
		// Energy is collected before the page is built, so the first listing already shows 5/20.
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_COLLECTION_FLIGTH_ENERGY, 5);
		var page = Scene("TaskPage", "TaskPage : SeerTaskPageController\n  -Active\n    List\n      Scroll\n        Rows\n");
		Host.Frame();
		// The daily list holds three rows.
		Assert.Equal(3, page.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).childCount);
		Transform energy = Row(page, 101), jump = Row(page, 102);
		// The row for 102 sits one step of 145.52661 below y 222.7572, which gives y 77.23059.
		Assert.Equal(new Vector3(-12.01931f, 222.7572f - 145.52661f, 0), jump.parent.localPosition);
		Assert.Equal(new[] { "renwu_jinbi", "x200", "收集20个飞行能量", "5/20" }, new[] { energy.GetChild(0).GetComponent<UISprite>().spriteName, energy.GetChild(6).GetComponent<UILabel>().text, energy.GetChild(1).GetComponent<UILabel>().text, energy.GetChild(2).GetComponent<UILabel>().text });
		// The progress fill width for task 101 is 52 at 5 of 20.
		Assert.Equal(52, energy.GetChild(4).GetChild(0).GetComponent<UISprite>().width);
		Assert.Equal("saiqianzhunbei_chongci", jump.GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.True(jump.GetChild(5).GetChild(0).gameObject.activeSelf);

		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_SUPER_JUMP_EFFECTION, 3);
		page.SendMessage("TaskPanelShow");
		Host.Frame();
		jump = Row(page, 102);
		// Child 5 holds three mutually exclusive states. After the page is shown again with task
		// 102 at its target, only the middle one, Claim, is active.
		Assert.Equal(new[] { false, true, false }, new[] { jump.GetChild(5).GetChild(0).gameObject.activeSelf, jump.GetChild(5).GetChild(1).gameObject.activeSelf, jump.GetChild(5).GetChild(2).gameObject.activeSelf });

		IUserInfoService user = ServiceFactory.SharedFactory.GetUserInfoService();
		int coins = user.GetCoinCount(), rush = ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH);
		ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);   // the tutorial is done
		Tap(jump.GetChild(5).GetChild(1).position);   // the finished row's Claim
		// Claiming 102 adds 100 coins and one DIE_RUSH tool, and marks the reward as taken, so its
		// row moves to the third state.
		Assert.Equal(coins + 100, user.GetCoinCount());
		Assert.Equal(rush + 1, ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH));
		Assert.True(Tasks.GetTaskIsGetReward(102));
		jump = Row(page, 102);
		Assert.Equal(new[] { false, false, true }, new[] { jump.GetChild(5).GetChild(0).gameObject.activeSelf, jump.GetChild(5).GetChild(1).gameObject.activeSelf, jump.GetChild(5).GetChild(2).gameObject.activeSelf });
		Assert.Equal("领取成功", page.transform.Find("SimpleMessage").GetComponent<UILabel>().text);
		energy = Row(page, 101);   // unfinished: no Claim, and a tap there grants nothing
		Assert.False(energy.GetChild(5).GetChild(1).gameObject.activeSelf);
		// The tap lands on the inactive Claim of 101, and the coin count and reward flag stay
		// unchanged.
		Tap(energy.GetChild(5).GetChild(1).position);
		Assert.Equal(coins + 100, user.GetCoinCount());
		Assert.False(Tasks.GetTaskIsGetReward(101));
		// The hide notification deactivates the page's first child.
		NotificationCenter.DefaultCenter.PostNotification(page.transform, NotificationConstant.UI_TASK_PANEL_HIDE);
		Assert.False(page.transform.GetChild(0).gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TaskBookTipFollowsMainAndDailyTasksAndBigIconGuidesOn()
	{
		var book = Scene("TaskBook", "TaskBook : TaskBookIconContioner\n  Icons\n    Unused\n    -Big\n      BigIcon\n    Small\n      Anchor\n        Point\n      Frame\n      -Tip\n");
		Host.Frame();
		Transform icons = book.transform.GetChild(0);
		GameObject tip = icons.GetChild(2).GetChild(2).gameObject;
		Action refresh = () => NotificationCenter.DefaultCenter.PostNotification(book.transform, NotificationConstant.UI_TASK_BOOK_TIP_REFRESH);
		// The tip is shown on the first refresh, before any KPI has been credited.
		refresh();
		Assert.True(tip.activeSelf);
		// Crediting the look hides the tip, crediting a revive shows it again, and taking task
		// 103's reward hides it. The tip is re-evaluated only when the refresh notification is
		// posted.
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_LOOK_SCORE_ADDITION, 1);
		refresh();
		Assert.False(tip.activeSelf);
		Tasks.OnKPIChanged(TaskService.TARGET_TYPE_REVIVE_USE, 1);
		refresh();
		Assert.True(tip.activeSelf);
		Tasks.SetTaskIsGetReward(103, true);
		refresh();
		Assert.False(tip.activeSelf);

		IGuideService guide = ServiceFactory.SharedFactory.GetGuideService();
		int step = guide.GetGuideStep();
		// The big icon shows at once, and after 2.1 seconds of frames it is hidden, the small
		// icons are shown and the guide step has advanced by one.
		NotificationCenter.DefaultCenter.PostNotification(book.transform, NotificationConstant.UI_TASK_BIG_ICON_SHOW);
		Assert.True(icons.GetChild(1).gameObject.activeSelf);
		Host.RunSeconds(2.1f);
		Assert.False(icons.GetChild(1).gameObject.activeSelf);
		Assert.True(icons.GetChild(2).gameObject.activeSelf);
		Assert.Equal(step + 1, guide.GetGuideStep());
		NoErrors();
	}

	[Fact]
	public void BadgePageShowsBallsProgressAndUpgrades()
	{
		var badge = Scene("BadgePage", "BadgePage : ActiveBadgeTaskController, BadgePageController\n  Page\n    A\n    B\n    C\n    Balls\n      Countdown : UILabel\n      List\n        Slot\n          X\n          Y\n          Fill : IconCutOffBlendModifier\n        Slot\n          X\n          Y\n          Fill : IconCutOffBlendModifier\n      Z\n      -Seconds\n  Button : BadgePageButton\n");
		var progress = new GameObject("progress").AddComponent<BadgeTasksProgress>();
		Host.Frame();
		IUserInfoService user = ServiceFactory.SharedFactory.GetUserInfoService();
		// With one ball and a rate of 0.25, the first slot's fill alpha is 1 and the second slot's
		// is 0.25.
		user.SetChallangeBallCount(1);
		user.SetChallangeBallRate(0.25f);
		NotificationCenter.DefaultCenter.PostNotification(badge.transform, NotificationConstant.UI_SHOW_CHALLANGE_BALL, new Hashtable { { BadgePageController.FIRST_UNCOMPLETE_TASK_ID_KEY, 1001 }, { BadgePageController.BADGE_TASK_IS_NEW_KEY, true } });
		Transform balls = badge.transform.GetChild(0).GetChild(3);
		Assert.Equal(1f, balls.GetChild(1).GetChild(0).GetChild(2).GetComponent<IconCutOffBlendModifier>().alpha);
		Assert.Equal(0.25f, balls.GetChild(1).GetChild(1).GetChild(2).GetComponent<IconCutOffBlendModifier>().alpha);
		// The countdown label reads 45, and the Seconds node is activated even though it is
		// described with a leading dash.
		Assert.Equal("45", balls.GetChild(0).GetComponent<UILabel>().text);
		Assert.True(balls.GetChild(3).gameObject.activeSelf);

		IBadgeService badges = ServiceFactory.SharedFactory.GetBadgeService();
		int level = badges.GetBadgeLevel();
		IList<Task> tasks = Tasks.GetBadgeTasks(level);
		Tasks.SetTaskIsComplete(tasks[0].id, true);
		// Integer division sets the second task to 2/5 of its target, for example 4 of 10, and 40%
		// appears among the GUI labels once the game mode is Challenge.
		Tasks.SetTaskProgressCurrentCount(tasks[1].id, tasks[1].targetCount * 2 / 5);
		ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.CHALLANGE_MODE);
		Host.Frame();
		Assert.Contains("40%", GUI.labels);

		Transform button = badge.transform.GetChild(1);
		// UpgradeBadge raises the badge level by exactly one, and BadgePanelHide deactivates the
		// Page child.
		button.gameObject.SendMessage("UpgradeBadge");
		Assert.Equal(level + 1, badges.GetBadgeLevel());
		button.gameObject.SendMessage("BadgePanelHide");
		Assert.False(badge.transform.GetChild(0).gameObject.activeSelf);
		NoErrors();
	}
}

/*
 * Drives the run's HUD, page and small-behaviour scripts through a scripted Unity scene host. Each
 * test builds a scene from an indented text tree, posts notifications through the default
 * NotificationCenter, advances time with Host.Frame, RunSeconds or RunFrames, and checks active
 * flags, positions, tool counts, coins and task progress. Run builds the shared run scene and must
 * come first in any test that uses player, Follower or On(string), since those read the run field
 * it sets. Services reached through ServiceFactory.SharedFactory hold the coins, tools, tasks and
 * prefs the scripts change, and NoErrors closes each test by checking the host log.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

/// <summary>Pause and result pages, start boosters and tool timers, the run HUD, small behaviours.</summary>
public class RunHudTests : GameTest
{
	// The run's scene as Unity loads it: a level piece with its road, the player carried by its road follower (the
	// model fourth), the camera on its rig, the playing UI (its panel's HUD holds the challenge marks 7 and 8) and the cover.
	const string RunScene = @"Run
  Level
    Road : Path
      A
      B : Transform localPosition=0;0;1000
  Momo : RoadFollower speedBackup=20, FollowCamera distance=-7
    Player : Player, InGameStats, ToolParticleActiveManager, Shield, MagnetManager, Enlarge, DoubleCoinManager, AudioSource enabled=false, AudioSource enabled=false
      PlayerNoumenon
      Slot1
      Slot2
      Model : Animation
        Plane
          Body
            A
            B
            -Smoke
        tailContainer
  Rig : Animation
    Camera : Camera
  PlayingUI
    Top
      -Hud
        H0
        H1
        H2
        H3
        H4
        H5
        H6
        H7
          Mark
        H8
          Mark
    P1
    P2
    P3
    P4
    CountDown : UIStartGameCountDown
  SeerLoadingCover
";
	/// <summary>
	/// Root of the scene built by Run; it stays null until Run is called, so On(string) and
	/// Follower only work after it.
	/// </summary>
	Transform run;
	Player player;

	/// <summary>
	/// Builds the run scene and renames its level piece before looking up the road, because the
	/// road is found under that new name; scripts that read the level therefore see the name passed
	/// in.
	/// </summary>
	void Run(string level = "lv_1")
	{
		run = Scene("RunHudScene", RunScene).transform;
		run.Find("Level").name = level;
		player = run.Find("Momo/Player").GetComponent<Player>();
		// The scene text sets only simple values, so the camera's target and the follower's path
		// are wired here by hand.
		run.Find("Momo").GetComponent<FollowCamera>().targetObject = player.gameObject;
		Follower.pathScript = run.Find(level + "/Road").GetComponent<Path>();
	}

	RoadFollower Follower { get { return run.Find("Momo").GetComponent<RoadFollower>(); } }
	bool On(string path) { return run.Find(path).gameObject.activeSelf; }
	/// <summary>
	/// Walks child indexes from t, so On(page, 0, 2, 1) is the second child of the third child of
	/// the first child; it reports that object's own active flag, not whether its parents are
	/// active.
	/// </summary>
	static bool On(Transform t, params int[] path) { foreach (int i in path) t = t.GetChild(i); return t.gameObject.activeSelf; }
	/// <summary>
	/// Posts with a null sender; data is the optional Hashtable handlers read, such as the tool
	/// type for the timers.
	/// </summary>
	static void Post(string name, Hashtable data = null) { NotificationCenter.DefaultCenter.PostNotification(null, name, data); }
	/// <summary>
	/// Any logged line containing "Exception" fails the test, catching script errors that reach the
	/// host log without stopping the test.
	/// </summary>
	static void NoErrors() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }
	/// <summary>
	/// Compares by distance with a 0.01 tolerance, for positions reached by eased or frame-stepped
	/// movement where exact equality would be brittle.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < 0.01f, a + " vs " + b); }
	static IToolService Tools { get { return ServiceFactory.SharedFactory.GetToolService(); } }
	static ITaskService Tasks { get { return ServiceFactory.SharedFactory.GetTaskService(); } }
	/// <summary>
	/// Two start boosters, grade-up and start rush, each with a hidden Button and a Slider sprite
	/// under it; the tests reach them as child 0 and 1 of the root.
	/// </summary>
	const string Boosts = "Boosts\n  GradeUp : GradeUpControl\n    -Button\n      A\n        B\n          Slider : UISprite\n  Rush : StartRushController\n    -Button\n      A\n        B\n          Slider : UISprite\n";

	[Fact]
	public void PausePageOpensWithItsButtonsAndSwapsToTheConfirmGroup()
	{
		// Child 0 of the root is Page; its children are Return, Menu and Confirm, and Confirm
		// holds A, B and C, which the index paths below address.
		var page = Scene("PausePage", "PausePage : PausePageController\n  -Page\n    Return\n    Menu\n    Confirm\n      A\n      B\n      C\n").transform;
		// One frame lets the controller's start-up run before the show notification is posted.
		Host.Frame();
		Post(NotificationConstant.INGAME_PAUSE_PAGE_SHOW);
		Assert.True(On(page, 0) && On(page, 0, 0) && On(page, 0, 1));
		Assert.False(On(page, 0, 2));
		// BackComfirm hides Return and Menu and shows Confirm with only its first child;
		// ReturnPuse reverses that.
		page.gameObject.SendMessage("BackComfirm");
		Assert.False(On(page, 0, 0) || On(page, 0, 1) || On(page, 0, 2, 1) || On(page, 0, 2, 2));
		Assert.True(On(page, 0, 2) && On(page, 0, 2, 0));
		page.gameObject.SendMessage("ReturnPuse");
		Assert.True(On(page, 0, 0) && On(page, 0, 1) && !On(page, 0, 2));
		Post(NotificationConstant.INGAME_PAUSE_PAGE_HIDE);
		Assert.False(On(page, 0));
		NoErrors();
	}

	[Fact]
	public void ChallengePagesAddTheRunsCoinsWithTheBonusAndShowTheirEffect()
	{
		Run();
		var pages = Scene("ResultPages", "ResultPages\n  Win : InGameChallengeSucceedController\n    -Page\n  Lose : InGameChallengeDefeatController\n    -Page\n").transform;
		ServiceFactory.SharedFactory.GetPetDataService().UsePet(100);   // its skill: 50 more coins after each run
		typeof(Player).GetField("coins", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(player, 100);   // picked up in the run
		// Control is on so the win page can be seen turning it off.
		player.isControl = true;
		Host.Frame();
		var wallet = ServiceFactory.SharedFactory.GetUserInfoService();
		int coins = wallet.GetCoinCount();
		// The prefs file must not exist yet, so its appearance after the page shows proves the
		// page saved prefs to disk.
		string prefsFile = System.IO.Path.Combine(Application.persistentDataPath, "previewlabs_playerprefs.txt");
		Assert.False(File.Exists(prefsFile));
		Post(NotificationConstant.INGAME_CHALLENGE_PAGE_SHOW);
		// The 100 picked-up coins plus the pet's 50 put 150 into the wallet.
		Assert.Equal(coins + 150, wallet.GetCoinCount());
		// The page's first child is an instantiated effect; the (Clone) suffix is the name Unity
		// gives Instantiate copies.
		Assert.Equal("tiaozhanchenggong(Clone)", pages.Find("Win/Page").GetChild(0).name);
		Assert.True(pages.Find("Win/Page").gameObject.activeSelf);
		// Showing the win page takes control away and hides challenge mark H8.
		Assert.False(player.isControl || On("PlayingUI/Top/Hud/H8"));
		Assert.True(File.Exists(prefsFile));
		Post(NotificationConstant.INGAME_CHALLENGE_PAGE_HIDE);
		Assert.False(pages.Find("Win/Page").gameObject.activeSelf);
		Post(NotificationConstant.INGAME_CHALLENGE_DEFEAT_PAGE_SHOW);
		// The defeat page adds the same 150 again, so the wallet ends 300 above its start: both
		// pages bank the run's coins with the bonus.
		Assert.Equal(coins + 300, wallet.GetCoinCount());
		Assert.True(pages.Find("Lose/Page").gameObject.activeSelf);
		Assert.Equal("tiaozhanshibai(Clone)", pages.Find("Lose/Page").GetChild(0).name);
		Assert.False(On("PlayingUI/Top/Hud/H7"));   // H8's mark is showing
		Post(NotificationConstant.INGAME_CHALLENGE_DEFEAT_PAGE_HIDE);
		Assert.False(pages.Find("Lose/Page").gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void HeldBoostersFireOnceControlReturnsAndSpendOneToolEach()
	{
		Run();
		Tasks.SetTaskIsGetReward(1, true);   // the main task is now "use a start dash once"
		// Two of each, so the test can see exactly one of each spent.
		Tools.AddToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP, 2);
		Tools.AddToolCount(TOOL_TYPE.DIE_RUSH, 2);
		Tasks.GetTodayDailyTasks().Add(new Task { id = 9, targetType = TaskService.TARGET_TYPE_SCORE_UP_EFFECTION, targetCount = 9 });   // the table has none of this kind
		var boosts = Scene("Boosts", Boosts).transform;
		// Nothing fires while control is off, however long the wait: the panel stays at the origin
		// because tools are held, the buttons stay hidden, counts stay at 2 and the follower at
		// speed 0.
		Host.RunSeconds(3);
		Assert.Equal(Vector3.zero, boosts.localPosition);
		Assert.False(On(boosts, 0, 0) || On(boosts, 1, 0));
		Assert.Equal(2, Tools.GetToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP));
		Assert.Equal(2, Tools.GetToolCount(TOOL_TYPE.DIE_RUSH));
		Assert.Equal(0f, Follower.speed);
		// Giving control back is the trigger: one frame later both boosters fire.
		player.isControl = true;
		Host.Frame();
		Assert.True(player.isUseGradeUp);
		Assert.Equal(40f, Follower.speed);   // the dash doubles the saved speed
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP));
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.DIE_RUSH));
		// Task 2 completes from the single dash.
		Assert.True(Tasks.GetTaskIsComplete(2));
		// Four more seconds show nothing fires twice: counts stay at 1 and the score-up task added
		// by hand records a single use.
		Host.RunSeconds(4);
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP));
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.DIE_RUSH));
		Assert.Equal(1, Tasks.GetTaskProgressCurrentCount(9));
		NoErrors();
	}

	[Fact]
	public void MysteryBoxDashIsFreeAndFiresOnce()
	{
		Run();
		Tasks.SetTaskIsGetReward(1, true);
		PreviewLabs.PlayerPrefs.SetString(ToolService.ACTIVE_MYSERIOUS_BOX_KEY, "7", true);   // the active box's skill: a free start dash
		ServiceFactory.SharedFactory.GetSkillService().SetAllGameSkillList();   // as ToolControler starts the run: skills, then the box is spent
		ServiceFactory.SharedFactory.GetToolService().UseMyseriousBox();
		var boosts = Scene("Boosts", Boosts).transform;
		Host.Frame();
		Assert.Equal(new Vector3(0, -420, 0), boosts.localPosition);   // no tool held
		player.isControl = true;
		Host.Frame();
		// The box's dash doubles the saved 20 to 40 like a held one, but DIE_RUSH stays at 0, so
		// no tool is spent, and task 2 is not completed by it.
		Assert.Equal(40f, Follower.speed);
		Assert.Equal(0, Tools.GetToolCount(TOOL_TYPE.DIE_RUSH));
		Assert.False(Tasks.GetTaskIsComplete(2));
		// By 3.1 s the speed is back to the saved 20, and a further second shows the dash does not
		// fire again.
		Host.RunSeconds(3.1f);
		Assert.Equal(20f, Follower.speed);
		Host.RunSeconds(1);
		Assert.Equal(20f, Follower.speed);
		Assert.False(player.isUseGradeUp);
		NoErrors();
	}

	[Fact]
	public void ToolTimersStackDownwardCountDownAndKillAllEndsEveryPowerUp()
	{
		Run();
		string icons = "";
		// Four icons in order Double, Enlarge, Magnet and Shield, each hidden with four children;
		// under Icons, index 0 is Double and 2 is Magnet.
		foreach (var n in new[] { "Double", "Enlarge", "Magnet", "Shield" }) icons += "    -" + n + " : ToolTimerSelfControl\n      A\n      B\n      C\n      D\n";
		var timers = Scene("Timers", "Timers : ToolTimerController\n  Icons\n" + icons).transform;
		Host.Frame();
		var magnet = timers.GetChild(0).GetChild(2); var coin = timers.GetChild(0).GetChild(0);
		// Icons stack downward in the order their timers start: the first at y 393, the next 116
		// lower at 277.
		Post(NotificationConstant.INGAME_CREAT_NEW_TOOL_COUNTDOWN, new Hashtable { { "ToolType", "MAGNET" } });
		Post(NotificationConstant.INGAME_CREAT_NEW_TOOL_COUNTDOWN, new Hashtable { { "ToolType", "DOULE_COIN" } });
		Assert.Equal(new Vector3(-260, 393, 0), magnet.localPosition);
		Assert.Equal(new Vector3(-260, 277, 0), coin.localPosition);
		Host.RunSeconds(5);
		Post(NotificationConstant.INGAME_CREAT_NEW_TOOL_COUNTDOWN, new Hashtable { { "ToolType", "MAGNET" } });   // a second magnet restarts its 10 s
		// A restarted timer keeps its slot rather than moving to the end, and its fourth child D
		// stays hidden.
		Assert.Equal(new Vector3(-260, 393, 0), magnet.localPosition);
		Assert.False(On(magnet, 3));
		// The coin timer started at 0 runs 10 s: still on at 9.9 s, off by 10.1 s, while the
		// magnet, restarted at 5 s, runs until 15 s.
		Host.RunSeconds(4.9f);
		Assert.True(coin.gameObject.activeSelf);
		Host.RunSeconds(0.2f);
		Assert.False(coin.gameObject.activeSelf);
		Assert.True(magnet.gameObject.activeSelf);
		Host.RunSeconds(5);
		Assert.False(magnet.gameObject.activeSelf);
		// With both earlier timers ended the shield takes the top slot, so slots follow the icons
		// still running.
		Post(NotificationConstant.INGAME_CREAT_NEW_TOOL_COUNTDOWN, new Hashtable { { "ToolType", "SHIELD" } });
		Assert.Equal(new Vector3(-260, 393, 0), timers.GetChild(0).GetChild(3).localPosition);
		// KILL_ALL_TOOLS disables all four power-up components on the player, not only the shield
		// that was running.
		Post(NotificationConstant.INGAME_KILL_ALL_TOOLS);
		Assert.False(player.GetComponent<Shield>().enabled || player.GetComponent<MagnetManager>().enabled || player.GetComponent<Enlarge>().enabled || player.GetComponent<DoubleCoinManager>().enabled);
		NoErrors();
	}

	[Fact]
	public void InitCompleteRunsTheStartSequenceAndGivesControlBackAfterFiveSeconds()
	{
		Run();
		Host.Frame();
		Post(NotificationConstant.INGAME_GAME_INIT_COMPLETE);
		// Right after init the loading cover is gone, control and camera following are off, and
		// the start animations play on the model (child 3) and the rig.
		Assert.False(On("SeerLoadingCover") || player.isControl || Follower.followCamera.shouldFollowCamera);
		Assert.Equal("playerStartGame", player.transform.GetChild(3).GetComponent<Animation>().lastPlayed);
		Assert.Equal("startCamera", run.Find("Rig").GetComponent<Animation>().lastPlayed);
		Assert.All(player.GetComponents<AudioSource>(), a => Assert.True(a.enabled));
		// Control returns between 4.9 and 5.1 s, and with it the smoke, the HUD and P1 appear and
		// the follower takes its saved speed of 20.
		Host.RunSeconds(4.9f);
		Assert.False(player.isControl || On("Momo/Player/Model/Plane/Body/Smoke") || On("PlayingUI/Top/Hud"));
		Host.RunSeconds(0.2f);
		Assert.True(player.isControl && Follower.followCamera.shouldFollowCamera);
		Assert.True(On("Momo/Player/Model/Plane/Body/Smoke") && On("PlayingUI/Top/Hud") && On("PlayingUI/P1"));
		Assert.Equal(20f, Follower.speed);
		NoErrors();
	}

	[Fact]
	public void TutorialLevelKeepsControlOffAndBadgeModeShowsTheFirstUnfinishedTask()
	{
		// Under the tutorial level's name the follower still reaches speed 20, but control never
		// comes back.
		Run("lv_seer_tutorial_1");
		ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.CHALLANGE_MODE);
		// Task 1001 is done, so the first unfinished task shown in badge mode is 1002.
		Tasks.SetTaskIsComplete(1001, true);
		Host.Frame();
		Post(NotificationConstant.INGAME_GAME_INIT_COMPLETE);
		// Only P2 of the four panels shows in this mode.
		Assert.False(On("PlayingUI/P1") || On("PlayingUI/P3") || On("PlayingUI/P4"));
		Assert.True(On("PlayingUI/P2"));
		Assert.Contains(Host.Log, l => l.EndsWith(" 1002 1"));   // the task's count left, its id and its place
		Host.RunSeconds(5.1f);
		Assert.False(player.isControl);
		Assert.Equal(20f, Follower.speed);
		NoErrors();
	}

	[Fact]
	public void HudLabelsShowTheMileMarksTheFlagMessageAndTheCountedScore()
	{
		Run();
		// The score that ResultScore counts up to.
		player.score = 1200;
		var mileage = Scene("Mileage", "Mileage : MileageLabelControl, Transform localPosition=-100;300;0\n  Label : UILabel\n").transform;
		var flag = Scene("Flag", "Flag : FlyFlagLabelControl\n  Label : UILabel\n").transform;
		var result = Scene("Result", "Result : UILabel, ResultScore\n").GetComponent<UILabel>();
		Host.Frame();
		float aspectScale = 1.5f / 0.5633803f;   // the 960x640 screen's aspect over the reference one
		// The first distance mark shows 500 and the second 1000.
		Post(NotificationConstant.INGAME_NEW_DISTANCE_REACHED);
		Post(NotificationConstant.INGAME_FLY_FLAGE_MESSAGE, new Hashtable { { FlyFlagLabelControl.FLY_FLAG_MESSAGE, "hi" } });
		Assert.Equal("500米", mileage.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("hi", flag.GetChild(0).GetComponent<UILabel>().text);
		// The flag label starts at x -400, reaches 0 by 0.5 s and leaves to x 400 by 3 s.
		Assert.Equal(new Vector3(-400, 160, 0), flag.localPosition);
		Assert.Equal("得分:10", result.text);   // 1200 in 120 steps
		Host.RunSeconds(0.5f);
		// The mileage label's x is stretched by aspectScale: it slides to 278 scaled with y 160,
		// then by 3.5 s returns to its start of -100 scaled and y 300.
		Near(new Vector3(aspectScale * 278, 160, 0), mileage.localPosition);
		Near(new Vector3(0, 160, 0), flag.localPosition);
		Host.RunSeconds(2.5f);
		Near(new Vector3(400, 160, 0), flag.localPosition);
		Host.RunSeconds(0.5f);
		Near(new Vector3(aspectScale * -100, 300, 0), mileage.localPosition);
		Post(NotificationConstant.INGAME_NEW_DISTANCE_REACHED);
		Assert.Equal("1000米", mileage.GetChild(0).GetComponent<UILabel>().text);
		// After 3.5 s the counted score has reached the full 1200.
		Assert.Equal("得分:1200", result.text);
		NoErrors();
	}

	[Fact]
	public void PetSitsUnderThePlayersModelAndSpinnersFollowTheRunsTimestep()
	{
		Run();
		var fix = player.gameObject.AddComponent<PetPositionFix>();
		var spin = new GameObject("spin").AddComponent<SelfRotation>();
		// At 90 degrees a second the spinner reaches 45 after 0.5 s.
		spin.rotation = new Vector3(0, 0, 90);
		fix.SetupPetPosition();   // first play: the tutorial's pet 100
		var model = player.transform.GetChild(3);
		var pet = model.Find("petContainer").GetChild(0);
		Assert.Equal("pet100(Clone)", pet.name);
		// The pet sits at a fixed offset in the model's space.
		Near(new Vector3(-0.99f, 0.75f, -1.15f), pet.localPosition);
		ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
		// Each setup adds a new container at the end of the model's children, so the next pet is
		// found at the old child count.
		int containers = model.childCount;
		fix.SetupPetPosition();   // tutorial done and no pet chosen: the default pet 100
		Assert.Equal("pet100(Clone)", model.GetChild(containers).GetChild(0).name);
		ServiceFactory.SharedFactory.GetPetDataService().UsePet(102);
		fix.SetupPetPosition();
		Assert.Equal("pet102(Clone)", model.GetChild(model.childCount - 1).GetChild(0).name);
		Host.RunSeconds(0.5f);
		Assert.Equal(45f, spin.transform.localEulerAngles.z, 1);
		// Pausing the player halts spinners too, so the angle holds at 45.
		player.isPause = true;
		Host.RunSeconds(0.5f);
		Assert.Equal(45f, spin.transform.localEulerAngles.z, 1);
		NoErrors();
	}

	[Fact]
	public void PoolReusesAReturnedObjectAndResetsIt()
	{
		// GetObjectFromPool takes the name the scene was built under.
		Scene("PoolSkill", "Skill : BossSkill\n  Effect\n");
		var pool = ObjectPool.DefaultObjectPool;
		var a = pool.GetObjectFromPool("PoolSkill");
		// Returning deactivates the object and keeps it for the next request of that name.
		pool.returnObjectToPool(a);
		Assert.False(a.activeSelf);
		var b = pool.GetObjectFromPool("PoolSkill");
		Assert.Same(a, b);
		Assert.True(b.activeSelf);
		Assert.False(On(b.transform, 0));   // BossSkill.Reset hides its effect on reuse
		// With b handed out and none returned, the pool has to build a new object.
		Assert.NotSame(a, pool.GetObjectFromPool("PoolSkill"));
		// A delayed return keeps b active until 0.5 s: still on at 0.45, off at 0.55, and then
		// handed out again.
		pool.returnObjectToPoolWithDelay(b, 0.5f);
		Host.RunSeconds(0.45f);
		Assert.True(b.activeSelf);
		Host.RunSeconds(0.1f);
		Assert.False(b.activeSelf);
		Assert.Same(b, pool.GetObjectFromPool("PoolSkill"));
		NoErrors();
	}

	[Fact]
	public void RenderQueueIsSetOnACopyOfTheMaterial()
	{
		// The shared materials are kept so the test can check they stay at queue 2000.
		var one = new GameObject("one"); var r1 = one.AddComponent<Renderer>(); var shared = r1.sharedMaterial;
		var two = new GameObject("two"); var r2 = two.AddComponent<Renderer>(); var shared2 = r2.sharedMaterial;
		one.AddComponent<SetRenderQueue>();
		two.AddComponent<SetOtherRenderQueue>().renderQueue = 3100;
		Host.Frame();
		// Reading Renderer.material gives the renderer its own copy; the 3001 and the configured
		// 3100 land there while the shared materials keep 2000.
		Assert.Equal(3001, r1.material.renderQueue);
		Assert.Equal(3100, r2.material.renderQueue);
		Assert.Equal(2000, shared.renderQueue);
		Assert.Equal(2000, shared2.renderQueue);
		NoErrors();
	}

	[Fact]
	public void SmallBehavioursScaleSoundAndClose()
	{
		// Three scale phases: to 1.2 over 0.3 s, to 1 over 0.2 s, to 0 over 0.1 s; the frame
		// counts below, 18, 12 and 6, keep the same 3:2:1 ratio so each check lands at a phase
		// end.
		var size = Scene("SizeFx", "SizeFx : SizeChangeController timeA=0.3 scaleA=1.2 timeB=0.2 scaleB=1 timeC=0.1 scaleC=0\n").transform;
		size.localPosition = new Vector3(5, 5, 5);
		var touch = new GameObject("touch").AddComponent<TouchSoundEffect>();
		touch.sound = new AudioClip();
		var popup = new GameObject("popup");
		var close = new GameObject("close"); close.transform.parent = popup.transform; close.AddComponent<ResuigenceClose>();
		// A touch that begins plays nothing; the sound plays once when it ends.
		Host.SetTouches(new Touch { phase = TouchPhase.Began });
		Host.RunFrames(18);
		// The controller also resets the position set above to zero.
		Assert.Equal(Vector3.zero, size.localPosition);
		Assert.Equal(1.2f, size.localScale.x, 2);
		Assert.Empty(AudioSource.playedAtPoint);
		Host.SetTouches(new Touch { phase = TouchPhase.Ended });
		Host.RunFrames(12);
		Assert.Equal(1f, size.localScale.y, 2);
		Assert.Same(touch.sound, Assert.Single(AudioSource.playedAtPoint));
		Host.RunFrames(6);
		Assert.Equal(0f, size.localScale.z, 2);
		// OnClick hides the parent popup, not the close button's own object.
		close.SendMessage("OnClick");
		Assert.False(popup.activeSelf);
		NoErrors();
	}
}

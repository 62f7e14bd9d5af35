/*
 * Exercises the run's flight, boss, road-trigger, camera and revive scripts on one scripted run
 * scene. The constructor builds that scene, wires the player's jump audio, camera target and road
 * path, and gives control, so each test starts from a running player. Triggers fire by sending
 * OnTriggerEnter with the player's body collider, in-game events by notifications on the default
 * NotificationCenter, and time by Host steps; checks read positions, animations, UI widths and
 * service counts, and NoErrors ends each test.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

/// <summary>Flight, boss fight, road triggers and cameras, revive page.</summary>
public class RunTests : GameTest
{
	// The run's scene as Unity would load it: a level piece (road path first, effects container sixth), the player
	// carried by its road follower, the camera on its rig, and the UI the in-game scripts find.
	const string Run = @"Run
  Level
    Road : Path
      A
      B : Transform localPosition=0;0;1000
    Xiang : XiangTrigger xiangLevelName=lv_xiang
    Pad : Superjump, PathAwareObject, Transform localPosition=0;0;20
    Whale : WhaleTrigger
    Slot
    Effects
  Momo : RoadFollower speedBackup=25, FollowCamera distance=-7
    Player : Player, FlightStatus, InGameStats, ToolParticleActiveManager, AudioSource, AudioSource, AudioSource
      PlayerNoumenon : BoxCollider
      Slot1
      Slot2
      Model : Animation
  Rig : Animation
    Camera : Camera, Animation
  UI
    PlayingUI
      Rebirth : RebirthPageController
        -Normal
          ToolRebirth
            Bar : UISprite
          ToolDieRush
            Bar : UISprite
        Diamond
          Circle : IconCutOffBlendModifier, Renderer
          Price
            Box
              Count : UILabel
        -Seer
      Hud
        Pause
        Score
        Rank
        Coin
        BeiShou
    FlightBar
      FlyEnergy
        Icon : Renderer
        EnergyValue : UILabel
        -EnergyTX
      RightGreen
        S : UISprite
      RightYellow
        S : UISprite
      RightRed
        S : UISprite
      LeftGreen
        S : UISprite
      LeftYellow
        S : UISprite
      LeftRed
        S : UISprite
    Cloud : CloudEffectsControl
    EnergyIcon : IconCutOffBlendModifier, FlyEnergyUI
";
	/// <summary>
	/// Set by the constructor; xUnit builds a new instance for each test, so every test gets a
	/// fresh scene.
	/// </summary>
	readonly Transform run;
	readonly Player player;
	/// <summary>
	/// The player's box collider, passed as the other collider in every trigger message.
	/// </summary>
	readonly Collider body;

	public RunTests()
	{
		run = Scene("RunScene", Run).transform;
		player = Get<Player>("Momo/Player");
		body = Get<Collider>("Momo/Player/PlayerNoumenon");
		// The superjump test checks that this third AudioSource plays.
		player.superJumpAudio = player.GetComponents<AudioSource>()[2];
		Get<FollowCamera>("Momo").targetObject = player.gameObject;
		Get<RoadFollower>("Momo").pathScript = Get<Path>("Level/Road");   // as the road's trigger hands it over
		// Control is on and one frame has run, so the scripts have started before a test begins.
		player.isControl = true;
		Host.Frame();
	}

	T Get<T>(string path) where T : Component { return run.Find(path).GetComponent<T>(); }
	bool On(string path) { return run.Find(path).gameObject.activeSelf; }
	/// <summary>
	/// Calls the trigger's OnTriggerEnter as physics would, with the body collider.
	/// </summary>
	void Touch(Component trigger) { trigger.gameObject.SendMessage("OnTriggerEnter", body); }
	static void Post(string name) { NotificationCenter.DefaultCenter.PostNotification(null, name); }
	static void NoErrors() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }
	/// <summary>
	/// localEulerAngles.z lies in [0, 360); angles from 180 up map to negatives, so 345 reads as
	/// -15 and right tilts come out negative.
	/// </summary>
	float Tilt() { float z = player.transform.localEulerAngles.z; return z >= 180 ? z - 360 : z; }
	/// <summary>
	/// Starts a flight by touching a fresh Flightstarter and returns it so tests can see it hid
	/// itself.
	/// </summary>
	Flightstarter TakeOff() { var s = new GameObject("Flight").AddComponent<Flightstarter>(); Touch(s); return s; }
	static void Near(Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < 0.01f, a + " vs " + b); }
	/// <summary>
	/// Looks only at the run root's direct children for a SimpleMessage label with exactly that
	/// text.
	/// </summary>
	bool Popped(string text)
	{
		for (int i = 0; i < run.childCount; i++)
			if (run.GetChild(i).name == "SimpleMessage" && run.GetChild(i).GetComponent<UILabel>().text == text) return true;
		return false;
	}
	static IToolService Tools { get { return ServiceFactory.SharedFactory.GetToolService(); } }
	static ITaskService Tasks { get { return ServiceFactory.SharedFactory.GetTaskService(); } }

	[Fact]
	public void FlightLiftsThePlayerDrainsEnergyAndTheEndGateLandsItOnTheRoad()
	{
		var status = player.flightStatus;
		Get<RoadFollower>("Momo").speed = 25;   // the run under way, as the start count-down leaves it
		Assert.False(TakeOff().gameObject.activeSelf);
		Assert.True(player.isFlight && player.isStop && !player.isControl && !Get<RoadFollower>("Momo").enabled);
		// Take-off lifts the player to about 30.4, takes it off the road follower and plays the
		// camera's fly animation.
		Assert.Equal(30.409f, player.transform.localPosition.y, 2);
		Assert.Equal(1f, status.GetFlightEnergy());
		Assert.Equal("playerFly", Camera.main.GetComponent<Animation>().lastPlayed);
		// Control and the flight bar come back between 1.4 and 1.6 s.
		Host.RunSeconds(1.4f);
		Assert.False(player.isControl || On("UI/FlightBar"));
		// After 1.6 s in all, 1.6 × 0.05 = 0.08 has drained, leaving about 0.92.
		Host.RunSeconds(0.2f);
		Assert.True(player.isControl && On("UI/FlightBar"));
		Assert.InRange(status.GetFlightEnergy(), 0.91f, 0.93f);   // 0.05 a second
		// The energy icon's alpha mirrors the energy exactly.
		Assert.Equal(status.GetFlightEnergy(), Get<IconCutOffBlendModifier>("UI/EnergyIcon").alpha);
		float tilt = Tilt();
		// Each left click adds 15 degrees of tilt.
		Post(NotificationConstant.TOUCH_CLICK_LEFT);
		Assert.Equal(tilt + 15, Tilt(), 2);
		// Clicking against the current tilt keeps it near level while energy drains to 0.2.
		while (status.GetFlightEnergy() > 0.2f) { Post(Tilt() > 0 ? NotificationConstant.TOUCH_CLICK_RIGHT : NotificationConstant.TOUCH_CLICK_LEFT); Host.RunSeconds(1, 0.05f); }
		// Low energy shows the EnergyTX warning while the flight goes on.
		Assert.True(player.isFlight && On("UI/FlightBar/FlyEnergy/EnergyTX"));
		// The label shows energy as a whole percentage, so 0.183 becomes "18".
		Assert.Equal((status.GetFlightEnergy() * 100).ToString("f0"), Get<UILabel>("UI/FlightBar/FlyEnergy/EnergyValue").text);
		Assert.Equal(0, run.Find("UI/Cloud").childCount);
		Touch(new GameObject("End").AddComponent<FlightEnd>());   // the flight's end gate
		// Crossing the gate adds one cloud effect.
		Assert.Equal(1, run.Find("UI/Cloud").childCount);
		// Up to 40 steps of 0.1 s, still steering, until the landing clears isFlight.
		for (int i = 0; i < 40 && player.isFlight; i++) { Post(Tilt() > 0 ? NotificationConstant.TOUCH_CLICK_RIGHT : NotificationConstant.TOUCH_CLICK_LEFT); Host.RunSeconds(0.1f, 0.05f); }
		Assert.False(player.isFlight || On("UI/FlightBar"));
		Assert.True(status.GetFlightEnergy() > 0);   // down through the gate, not for want of energy
		// The landing adds no second cloud.
		Assert.Equal(1, run.Find("UI/Cloud").childCount);
		Assert.Equal(0f, player.transform.localPosition.y);
		Assert.Equal(0f, Tilt(), 3);
		// Position is read before the wait, so movement along z proves the follower is running
		// again.
		float z = run.Find("Momo").position.z;
		Host.RunSeconds(0.5f);
		Assert.True(Get<RoadFollower>("Momo").enabled && run.Find("Momo").position.z > z);   // the road follower carries on
		NoErrors();
	}

	[Fact]
	public void TiltPastAHundredDegreesEndsTheFlightAndTheBarsTurnRedOnTheWay()
	{
		TakeOff();
		Host.RunSeconds(1.6f);
		// Three right clicks at -15 each bring the tilt to about -45, out of green into yellow.
		for (int i = 0; i < 3; i++) { Post(NotificationConstant.TOUCH_CLICK_RIGHT); Host.Frame(); }
		Assert.True(On("UI/FlightBar/RightYellow") && !On("UI/FlightBar/RightGreen"));
		// The yellow bar's width is -1.35 × tilt: at -45 that is about 60.
		Assert.Equal((int)(-1.35f * Tilt()), Get<UISprite>("UI/FlightBar/RightYellow/S").width, 1f);
		for (int i = 0; i < 3; i++) { Post(NotificationConstant.TOUCH_CLICK_RIGHT); Host.Frame(); }
		// Six clicks, about -90, turn the bar red while the player still flies without gravity.
		Assert.True(On("UI/FlightBar/RightRed") && !On("UI/FlightBar/RightYellow"));
		Assert.InRange(Tilt(), -100f, -85f);
		Assert.True(player.isFlight && player.gravity == 0);
		// A seventh click passes 100 degrees: gravity returns, a cloud is added, and within 2 s
		// the flight ends with the tilt reset to level.
		Post(NotificationConstant.TOUCH_CLICK_RIGHT);
		Host.Frame();
		Assert.Equal(player.normalGravity, player.gravity);
		Assert.Equal(1, run.Find("UI/Cloud").childCount);
		Host.RunSeconds(2);
		Assert.False(player.isFlight);
		Assert.Equal(0f, Tilt(), 3);
		NoErrors();
	}

	[Fact]
	public void FlyEnergyAddsHalfCappedAtFullAndTheGuideFlightStartsAtSevenTenths()
	{
		var guide = ServiceFactory.SharedFactory.GetGuideService();
		guide.SetGuideIndex(-1);   // no guide step active, and this is the first flight
		TakeOff();
		// Taking off in this state moves the guide to step 14 and starts the energy at 0.7 instead
		// of full.
		Assert.Equal(14, guide.GetGuideIndex());
		Assert.Equal(0.7f, player.flightStatus.GetFlightEnergy(), 4);
		// 0.7 − 0.4 = 0.3; a bottle adds 0.5, giving 0.8, and a second would give 1.3, which is
		// capped at 1.
		player.flightStatus.AddFlightEnergy(-0.4f);
		var bottle = new GameObject("Energy").AddComponent<FlyEnergy>();
		Touch(bottle);
		Assert.Equal(0.8f, player.flightStatus.GetFlightEnergy(), 4);
		Assert.False(bottle.gameObject.activeSelf);
		Assert.Equal(1, player.transform.childCount - 4);   // the pick-up particle
		Touch(new GameObject("Energy2").AddComponent<FlyEnergy>());
		Assert.Equal(1f, player.flightStatus.GetFlightEnergy());
		// Ending the flight resets the guide index to -1.
		player.flightStatus.EndFlight();
		Assert.Equal(-1, guide.GetGuideIndex());
		NoErrors();
	}

	[Fact]
	public void BossComesWithItsBarLosesSixtySevenAHitAndLeavesAtTheMinimum()
	{
		var starter = new GameObject("BossStart").AddComponent<BossStarter>();
		Touch(starter);
		Assert.True(player.GetIsBossMod());
		Assert.False(starter.gameObject.activeSelf);
		var boss = run.Find("Momo/Boss");
		// The boss bar is the first grandchild of the BossUI instance added to PlayingUI, and
		// starts 538 wide.
		var bar = run.Find("UI/PlayingUI/BossUI(Clone)").GetChild(0).GetChild(0).GetComponent<UISprite>();
		Assert.Equal(538, bar.width);
		// The boss spawns as a child of Momo, 50 ahead and 8.4 up.
		Near(new Vector3(0, 8.4f, 50), boss.localPosition);
		// During the boss's entrance the camera stops following, and follows again by 2.8 s.
		Host.RunSeconds(0.6f);
		Assert.False(Get<FollowCamera>("Momo").shouldFollowCamera);
		Assert.Equal("BossIn", boss.GetChild(0).GetComponent<Animation>().lastPlayed);
		Host.RunSeconds(2.2f);
		Assert.True(Get<FollowCamera>("Momo").shouldFollowCamera);

		// A skill starts with its effect hidden at its own place; touching it moves it to the boss
		// and shows the effect, and 0.6 s later it is back at (1, 0, 30).
		var skill = new GameObject("Skill").AddComponent<BossSkill>();
		new GameObject("Effect").transform.parent = skill.transform;
		skill.transform.GetChild(0).gameObject.SetActive(false);
		skill.transform.position = new Vector3(1, 0, 30);
		Touch(skill);
		Near(boss.GetChild(0).position, skill.transform.position);
		Assert.True(skill.transform.GetChild(0).gameObject.activeSelf);
		Host.RunSeconds(0.6f);
		Near(new Vector3(1, 0, 30), skill.transform.position);

		var shot = new GameObject("Shot").AddComponent<BossAttacker>();
		boss.GetChild(0).localPosition = new Vector3(1, 0, 0);   // the boss right of the centre, the shot further right
		shot.transform.position = boss.GetChild(0).position + new Vector3(8, 0, -40);   // x 3 in the boss's space (scale 4)
		Touch(shot);
		Host.Frame();
		Assert.InRange(shot.transform.localPosition.x, 1f, 2.99f);   // it steers toward the boss
		Host.RunSeconds(1.2f);
		// The shot disappears by 1.2 s and the hit lands on the bar 0.5 s later: 538 − 67 = 471.
		Assert.False(shot.gameObject.activeSelf);
		Host.RunSeconds(0.5f);
		Assert.Equal(538 - 67, bar.width);
		// Seven more hits take 471 − 7 × 67 = 2, the minimum, which ends boss mode.
		for (int i = 0; i < 7; i++) { Post(NotificationConstant.INGAME_ATTACK_BOSS); Host.RunSeconds(0.6f); }
		Assert.Equal(2, bar.width);
		Assert.False(player.GetIsBossMod());
		Host.RunSeconds(2.8f);
		// Unity objects test false once destroyed, so boss, bar and controller must all be gone
		// 2.8 s later.
		Assert.False(boss || bar || player.GetComponent<BossController>());
		NoErrors();
	}

	[Fact]
	public void OnlyOneBossAtATime()
	{
		Touch(new GameObject("BossStart").AddComponent<BossStarter>());
		// The second starter is ignored: one controller, Momo holds only the player and one boss,
		// and PlayingUI holds Rebirth, Hud and one BossUI.
		Touch(new GameObject("BossStart2").AddComponent<BossStarter>());
		Host.Frame();
		Assert.Single(player.GetComponents<BossController>());
		Assert.Equal(2, run.Find("Momo").childCount);   // the player and one boss
		Assert.Equal(3, run.Find("UI/PlayingUI").childCount);
		NoErrors();
	}

	[Fact]
	public void RoadTriggersJumpTheStarRideTheWhaleAndHandOverTheXiangPath()
	{
		new GameObject("C").transform.parent = run.Find("Level/Road");
		run.Find("Level/Road/C").position = new Vector3(1000, 0, 1000);   // the road bends after B
		Touch(Get<Superjump>("Level/Pad"));
		Near(new Vector3(0, 0, 20), run.Find("Momo").position);   // on the pad's path at the pad's place
		Assert.Equal(20f, player.velocityY);                  // h 10, t 1: g = 2h/t² = 20, launch g*t
		var trail = player.superJumpEffect;
		Assert.Same(player.transform, trail.transform.parent);
		Assert.True(player.superJumpAudio.isPlaying);
		// The jump counts once toward task 102.
		Assert.Equal(1, Tasks.GetTaskProgressCurrentCount(102));
		// By 1.05 s the player is near the apex of 10 and the trail is hidden; by 2.05 s it has
		// landed.
		Host.RunSeconds(1.05f);
		Assert.InRange(player.transform.localPosition.y, 9.6f, 10f);
		Assert.False(trail.activeSelf);
		Host.RunSeconds(1f);
		Assert.Equal(0f, player.transform.localPosition.y);

		Touch(Get<WhaleTrigger>("Level/Whale"));
		Assert.Equal("whale", Get<Animation>("Momo/Player/Model").lastPlayed);
		Host.Frame();
		Assert.Null(run.Find("Level/Whale"));   // gone after the first contact: the whale starts once

		player.hasSwitchedToXiang = true;
		run.Find("Level").position = new Vector3(0, 0, 500);   // the level piece moved after its path was read
		Touch(Get<XiangTrigger>("Level/Xiang"));
		// The trigger hands its level's road to the player; proportion 1 then puts Momo at C
		// shifted by the level's 500, which only happens if the waypoints are read again.
		Assert.Same(Get<Path>("Level/Road"), player.xiangPath);
		Get<RoadFollower>("Momo").setCurrentProportion(1);
		Near(new Vector3(1000, 0, 1500), run.Find("Momo").position);   // the re-read waypoints
		Assert.Equal("lv_xiang", player.xiangLevelName);
		// Leaving the trigger clears the switch flag set above.
		Get<XiangTrigger>("Level/Xiang").gameObject.SendMessage("OnTriggerExit", body);
		Assert.False(player.hasSwitchedToXiang);
		NoErrors();
	}

	[Fact]
	public void CamerasFollowBehindAndAboveAndTurnAlongTheTurningPath()
	{
		var follow = Get<FollowCamera>("Momo");
		Host.Frame();
		Near(new Vector3(0, 3, -7), run.Find("Rig").position);   // the scene sets distance -7: behind the runner
		var turning = new GameObject("Turn").AddComponent<TurningCamera>();
		Get<RoadFollower>("Momo").speed = 50;   // twice 25: the turn takes half the time
		// Yaw 30, pitch 10 and back 2 over a duration of 1; at speed 50 the turn is done within
		// 0.55 s.
		turning.StartTurnCamera(30, 10, 2, 1);
		Host.RunSeconds(0.55f);
		Assert.Equal(30f, follow.yaw);
		Assert.Equal(10f, follow.pitch);
		Assert.Equal(2f, follow.backward);
		// Ending the turn brings all three back to 0 in the same time.
		turning.EndTurnCamera(1);
		Host.RunSeconds(0.55f);
		Assert.Equal(0f, follow.yaw + follow.pitch + follow.backward);

		// Camera x starts at 2 with the follower stopped, so only setCurrentProportion moves along
		// the road.
		player.CameraPositionX = 2;
		player.isControl = false;   // lanes frozen
		Get<RoadFollower>("Momo").speed = 0;
		Get<RoadFollower>("Momo").setCurrentProportion(0);
		Post(NotificationConstant.INGAME_START_ON_TURNING_PATH);
		Get<RoadFollower>("Momo").setCurrentProportion(0.25f);
		Host.Frame();
		// A quarter of the way along, the expected camera x of 1.5 equals 2 × (1 − 0.25), and Momo
		// is a quarter along the 1000-long road at z 250.
		Assert.Equal(1.5f, player.CameraPositionX, 3);
		Assert.Equal(250f, run.Find("Momo").position.z, 2);
		Get<RoadFollower>("Momo").setCurrentProportion(1);
		Host.Frame();
		player.CameraPositionX = 5;   // the turn has finished: the camera is left alone
		Host.Frame();
		Assert.Equal(5f, player.CameraPositionX);
		NoErrors();
	}

	[Fact]
	public void RelayToolIsOfferedThreeSecondsAndRevivesAtTheDeathPointWithInvincibility()
	{
		// One relay is held, so the relay offer shows rather than the paid one.
		Tools.AddToolCount(TOOL_TYPE.LIFE_RELAY, 1);
		Tasks.GetTodayDailyTasks().Add(new Task { id = 9, targetType = TaskService.TARGET_TYPE_LIFE_JIELI_USE, targetCount = 9 });   // the table has none of this kind
		var page = Get<RebirthPageController>("UI/PlayingUI/Rebirth");
		// The death point the revive must return to.
		run.Find("Momo").position = new Vector3(0, 0, 120);
		Post(NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);
		Assert.True(On("UI/PlayingUI/Rebirth/Normal/ToolRebirth") && !On("UI/PlayingUI/Rebirth/Normal/ToolDieRush"));
		Host.RunSeconds(1.5f);
		Assert.InRange(Get<UISprite>("UI/PlayingUI/Rebirth/Normal/ToolRebirth/Bar").width, 65, 73);   // 120 to 18 in 3 s
		// Accepting spends the relay, counts the use on the added task and hides the normal offer.
		page.toolRebirthButtonClick();
		Assert.Equal(0, Tools.GetToolCount(TOOL_TYPE.LIFE_RELAY));
		Assert.Equal(1, Tasks.GetTaskProgressCurrentCount(9));
		Assert.False(On("UI/PlayingUI/Rebirth/Normal"));
		Host.Frame();
		Assert.Equal(100f, run.Find("Momo").position.y);   // lifted clear while waiting
		// Control is switched off so the test can see the revive give it back.
		player.isControl = false;
		Host.RunFrames(12);
		// Within 12 frames Momo is back at the death point with control and 3 s of invincibility,
		// read from Player's private field.
		Near(new Vector3(0, 0, 120), run.Find("Momo").position);
		Assert.True(player.isControl);
		Assert.Equal(3f, (float)typeof(Player).GetField("invincibleTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player), 1);
		Host.RunSeconds(3);
		Assert.False(On("UI/PlayingUI/Rebirth/Seer"));   // the paused offer does not come back
		NoErrors();
	}

	[Fact]
	public void WithoutARelayThePaidReviveShowsAtOnceAndAHeldRelayLapsesToItAfterThreeSeconds()
	{
		var page = Get<RebirthPageController>("UI/PlayingUI/Rebirth");
		Post(NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);
		// With no relay the paid offer shows at once.
		Assert.True(On("UI/PlayingUI/Rebirth/Seer") && !On("UI/PlayingUI/Rebirth/Normal/ToolRebirth"));
		player.aTieDaRebirth = player.kaLuLuRebirth = player.saiXiaoXiRebirth = player.GetComponent<AudioSource>();   // as the scene sets them
		// The pay call answers success, so SeerReberth revives; 14 frames let the revive finish
		// before the next death.
		SeerPayServer.NextAnswer = "success";
		page.SeerReberth();
		Host.RunFrames(14);
		Tools.AddToolCount(TOOL_TYPE.LIFE_RELAY, 1);
		Post(NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);   // the next death, a relay held
		Assert.True(On("UI/PlayingUI/Rebirth/Normal/ToolRebirth") && !On("UI/PlayingUI/Rebirth/Seer"));
		// A held relay's offer lasts 3 s: at 2.9 s the paid offer is still hidden, by 3.1 s it has
		// replaced the relay offer, and the relay is not spent.
		Host.RunSeconds(2.9f);
		Assert.False(On("UI/PlayingUI/Rebirth/Seer"));
		Host.RunSeconds(0.2f);
		Assert.True(On("UI/PlayingUI/Rebirth/Seer") && !On("UI/PlayingUI/Rebirth/Normal/ToolRebirth"));
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.LIFE_RELAY));
		NoErrors();
	}

	[Fact]
	public void OneReviveAChanceThenThePaidOfferFailsUnpaidAndDecliningEndsTheRun()
	{
		Tools.AddToolCount(TOOL_TYPE.LIFE_RELAY, 2);
		var page = Get<RebirthPageController>("UI/PlayingUI/Rebirth");
		Post(NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);
		// The first death uses one of the two relays.
		page.toolRebirthButtonClick();
		Host.RunFrames(14);
		player.score = 1234.5f;
		Post(NotificationConstant.INGAME_REBIRTH_PAGE_SHOW);   // second death: the relay is not offered again
		// The Pause button is hidden while the revive page is up.
		Assert.True(On("UI/PlayingUI/Rebirth/Seer") && !On("UI/PlayingUI/Rebirth/Normal/ToolRebirth") && !On("UI/PlayingUI/Hud/Pause"));
		Assert.Equal(1, Tools.GetToolCount(TOOL_TYPE.LIFE_RELAY));
		// NextAnswer is not set here, so the payment fails: the time scale stays 1 and a message
		// pops up.
		page.SeerReberth();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Popped("支付失败"));
		// Declining returns the Pause button, keeps control off and ends the run, storing the
		// score 1234.5 as 1234 for both latest and best.
		page.DiamondRebirthContinue();
		Assert.True(On("UI/PlayingUI/Hud/Pause"));
		Assert.False(player.isControl);
		Assert.Equal(1234, ServiceFactory.SharedFactory.GetUserInfoService().GetLatestScore());
		Assert.Equal(1234, ServiceFactory.SharedFactory.GetUserInfoService().GetMaxScore());
		NoErrors();
	}
}

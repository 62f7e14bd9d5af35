/*
 * Tests the profile services from ServiceFactory.SharedFactory, which store their state in
 * PreviewLabs.PlayerPrefs. The tests cover balances, the once-a-second recovery of stamina and
 * draws, date parsing under a day-first culture, the post-game bonus, pets, reward codes, guided
 * buttons, counters, sound buttons, the mail marker, and the edge rules of several services. Past
 * start times are planted by writing PlayerPrefs values directly and then letting Host run just
 * past a second, so the recovery loop sees the elapsed wait. Each test expects a fresh profile,
 * for example a coin balance of zero.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

namespace GameTests;
using Assert = Xunit.Assert;

/// <summary>
/// Counts the button clicks sent to Clicked and the RefreshCoinCount notifications it is registered
/// for.
/// </summary>
public class ClickProbe : MonoBehaviour { public int clicks, coinRefreshes; void Clicked() { clicks++; } void RefreshCoinCount() { coinRefreshes++; } }

public class ProfileTests : GameTest
{
	static ServiceFactory F { get { return ServiceFactory.SharedFactory; } }

	static void NoErrors() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }

	// Puts the stamina count-down's start that many seconds back.
	static void CountDownStartedAgo(int seconds)
	{
		// The stored value is a period in seconds and the start time in ticks. With a 100-second
		// period, starting 450 seconds back counts four whole periods, which is enough to refill
		// stamina from 2 to the cap of 5.
		PlayerPrefs.SetString(TimeService.countDownKey + UserInfoService.CD_STRENGTH_KEY, "100," + DateTime.Now.AddSeconds(-seconds).Ticks, true);
	}

	// A fresh profile, balances, the recovery loop and the score multiplier.
	[Fact]
	public void WalletStartsFreshAndTheLoopRecovers()
	{
		IUserInfoService user = F.GetUserInfoService();
		// A fresh profile has 5 stamina, 1 free coin draw and 3 paid draws.
		Assert.Equal(new[] { 5, 1, 3 }, new[] { user.GetStrengthCount(), user.GetFreeCoinPetCount(), user.GetCostCoinPetCount() });
		user.AddCoinCount(120); user.AddCoinCount(-20); user.AddEventCoinCount(7);
		Assert.Equal(100, user.GetCoinCount());
		Assert.Equal(7, user.GetEventCoinCount());

		user.ReduceFreeCoinPetCount();
		// 86401 seconds is one second past a day, so the next pass gives the free draw back. The
		// next test uses 86000 seconds and the draw stays at 0.
		PlayerPrefs.SetString(UserInfoService.CD_FREE_COIN_PET_KEY, DateTime.Now.AddSeconds(-86401).ToString(), true);
		user.AddStrengthCount(-3, true);
		CountDownStartedAgo(450);
		Host.RunSeconds(1.1f);
		Assert.Equal(1, user.GetFreeCoinPetCount());
		Assert.Equal(5, user.GetStrengthCount());
		// Once stamina is full, the count-down reports no periods left.
		Assert.Equal(0, F.GetTimeService().GetCountDownAmount(UserInfoService.CD_STRENGTH_KEY));
		new GameObject("Player").AddComponent<Player>().enabled = false;   // a run: the loop's pass ends while the runner is there
		Host.RunSeconds(1.1f);
		Application.LoadLevel("Home");   // back home: the level load starts the loop again
		// Stamina recovering again after the level load proves that the loop restarted.
		user.AddStrengthCount(-1, true);
		CountDownStartedAgo(100);
		Host.RunSeconds(1.1f);
		Assert.Equal(5, user.GetStrengthCount());

		// Only a higher score replaces the stored maximum.
		user.SetMaxScore(300); user.SetMaxScore(200);
		Assert.Equal(300, user.GetMaxScore());

		// card 0 (x1.0), tail 3 (x0.1, +10%), pet 0 (x0.1, +0.1), badge 1 (x0.1)
		F.GetTailService().GiveTail(3);
		PlayerPrefs.SetInt(TailService.USED_TAIL_ID_KEY, 3, true);
		F.GetPetDataService().UsePet(0);
		F.GetBadgeService().UpdateToNextBadge();
		// The multipliers 1.0, 0.1, 0.1 and 0.1 plus pet 0's skill of 0.1 add up to 1.4, and the
		// tail's 10% then gives 1.54.
		Assert.Equal(1.54f, user.GetBaseScoreMultiplier(), 4);
		F.GetPetDataService().BuyTargetPet(100);
		F.GetPetDataService().UsePet(100);   // pet 0's +0.1 skill leaves with it
		Assert.DoesNotContain(F.GetSkillService().GetPreGameScoreMultiplierDelta(), d => d.uiScroreAddCount > 0);
		NoErrors();
	}

	[Fact]
	public void RecoveryWaitsForFullCooldownAndCapsStamina()
	{
		IUserInfoService user = F.GetUserInfoService();
		user.ReduceFreeCoinPetCount();
		PlayerPrefs.SetString(UserInfoService.CD_FREE_COIN_PET_KEY, DateTime.Now.AddSeconds(-86000).ToString(), true);
		user.AddStrengthCount(-1, true);
		// 99 seconds is one short of the 100-second period, so stamina stays at 4 and the free
		// draw, 400 seconds short of a day, stays at 0.
		CountDownStartedAgo(99);
		Host.RunSeconds(1.1f);
		Assert.Equal(0, user.GetFreeCoinPetCount());
		Assert.Equal(4, user.GetStrengthCount());
		CountDownStartedAgo(100);
		Host.RunSeconds(1.1f);
		Assert.Equal(5, user.GetStrengthCount());
		// 1000 seconds is ten periods, but stamina still stops at 5.
		CountDownStartedAgo(1000);
		Host.RunSeconds(1.1f);
		Assert.Equal(5, user.GetStrengthCount());
		NoErrors();
	}

	[Fact]
	public void PaidDrawsRestockOnceADayUnderADayFirstCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// CurrentCulture is set for the running thread, so it is restored in finally to keep later
		// tests on the same thread unchanged.
		CultureInfo.CurrentCulture = new CultureInfo("en-GB");
		try {
			IUserInfoService user = F.GetUserInfoService();   // its first pass restocks from the stored 2015 time and stores today's
			user.ReduceCostCoinPetCount();
			Host.RunSeconds(1.1f);
			Assert.Equal(2, user.GetCostCoinPetCount());   // not again until tomorrow
			NoErrors();
		} finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void PostGameBonusAddsCoinsThenPercent()
	{
		IUserInfoService user = F.GetUserInfoService();
		user.SetLatestCoinGain(100);
		F.GetTailService().GiveTail(2);
		PlayerPrefs.SetInt(TailService.USED_TAIL_ID_KEY, 2, true);
		F.GetPetDataService().UsePet(104);
		// A latest gain of 100, with tail 2 and pet 104 in use, is expected to come out as 225.
		Assert.Equal(225, user.GetLastGameGainCion());
	}

	// Buy, upgrade to the quality's top level, use, draw.
	[Fact]
	public void PetsAreBoughtLevelledToTheTopUsedAndDrawn()
	{
		IPetService pets = F.GetPetDataService();
		Assert.True(pets.GetPet(0).owned);
		Assert.False(pets.GetPet(100).owned);
		pets.BuyTargetPet(100);
		Assert.True(pets.GetPet(100).owned);
		// Buying a pet that is already owned raises its level. 25 more buys stop at level 20,
		// which is the top for this pet's quality.
		for (int i = 0; i < 25; i++) pets.BuyTargetPet(100);
		Assert.Equal(20, pets.GetPet(100).level);
		Assert.False(pets.CanGoToNextLevel(100));
		Assert.Null(pets.GetUsedPet());
		pets.UsePet(100);
		Assert.Same(pets.GetPet(100), pets.GetUsedPet());
		// The draw with false is expected to give pet 0, and drawing an owned pet raises it from
		// level 1 to 2.
		Assert.Equal(0, pets.BuyPetSet(false).id);
		Assert.Equal(2, pets.GetPet(0).level);
		NoErrors();
	}

	// Every reward family is granted and shown.
	[Fact]
	public void RewardsAreCollectedAndShownByCode()
	{
		IRewardService rewards = F.GetRewardService();
		IUserInfoService user = F.GetUserInfoService();
		ClickProbe probe = new GameObject("probe").AddComponent<ClickProbe>();
		// The probe counts the coin-refresh notification sent by the coin reward, and exactly one
		// is expected.
		NotificationCenter.DefaultCenter.AddObserver(probe, NotificationConstant.UI_REFRESH_COIN_COUNT);
		int diamonds = user.GetDiamondCount(), stamina = user.GetStrengthCount();
		// Only card codes return an id. The coin code t008 returns -1 while still adding its 300
		// coins.
		Assert.Equal(-1, rewards.CollectReward("t008", 300));
		rewards.CollectReward("t009", 5);
		rewards.CollectReward("t010", 2);
		rewards.CollectReward("t001", 2);
		rewards.CollectReward("t002", 3);
		rewards.CollectReward("t005", 4);
		Assert.Equal(new[] { 300, 1, diamonds + 5, stamina + 2 }, new[] { user.GetCoinCount(), probe.coinRefreshes, user.GetDiamondCount(), user.GetStrengthCount() });
		Assert.Equal(2, F.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH));
		Assert.Equal(3, F.GetToolService().GetToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP));
		Assert.Equal(4, F.GetToolService().GetToolCount(TOOL_TYPE.SHIELD));

		Card card = F.GetCardService().GetCard(rewards.CollectReward("c103", 1));   // topStar 4: star 1, level 5
		Assert.Equal(new[] { 103, 1, 5 }, new[] { card.characterId, card.topStar, card.level });
		rewards.CollectReward("b001", 1);
		Assert.Equal(1, F.GetTailService().GetTail(1).level);
		rewards.CollectReward("p101", 1);
		// Collecting the same pet a second time raises it to level 2.
		rewards.CollectReward("p101", 1);
		Assert.True(F.GetPetDataService().GetPet(101).owned);
		Assert.Equal(2, F.GetPetDataService().GetPet(101).level);

		Assert.Equal(new[] { "金币", "renwu_jinbi" }, RewardService.GetRewardSprite("t008", true));
		Assert.Equal("coinBIG", RewardService.GetRewardSprite("t008", false)[1]);
		// A card code gets two null sprite names.
		Assert.Equal(new string[2], RewardService.GetRewardSprite("c103", false));
		GameObject cardBook = RewardService.GetRewardGameObject("c103");
		GameObject tail = RewardService.GetRewardGameObject("b002");
		GameObject petBook = RewardService.GetRewardGameObject("p104");
		// A coin code has no display object.
		Assert.Null(RewardService.GetRewardGameObject("t008"));
		// One frame runs Start on the three display objects before they are read.
		Host.Frame();
		CardBookSelfControl cardControl = cardBook.GetComponent<CardBookSelfControl>();
		Assert.Equal(103, cardControl.characterID);
		Assert.False(cardControl.isCanClick);
		Assert.Equal("Kalulu", cardBook.transform.GetChild(1).GetComponent<UILabel>().text);
		Assert.Equal(6, cardBook.transform.childCount);
		Assert.Equal(104, petBook.GetComponent<PetBookSelfControl>().PetID);
		Assert.Equal("Comet", petBook.transform.GetChild(1).GetComponent<UILabel>().text);
		Assert.Equal("paopao_zuanshijinbi", tail.transform.GetChild(1).GetComponent<UISprite>().spriteName);
		// The tail's display object shows child 6 and has no MyButton, so it cannot be clicked.
		Assert.True(tail.transform.GetChild(6).gameObject.activeSelf);
		Assert.Null(tail.GetComponent<MyButton>());
		NoErrors();
	}

	[Fact]
	public void UnknownRewardCodesGrantNothing()
	{
		IUserInfoService user = F.GetUserInfoService();
		int diamonds = user.GetDiamondCount();
		int cards = F.GetCardService().GetAllCards().Count;
		// An unknown number, an unknown family and number 000 each return -1 and leave coins,
		// diamonds and cards unchanged.
		Assert.Equal(-1, F.GetRewardService().CollectReward("t099", 5));
		Assert.Equal(-1, F.GetRewardService().CollectReward("x001", 5));
		Assert.Equal(-1, F.GetRewardService().CollectReward("t000", 5));
		Assert.Equal(new[] { 0, diamonds, cards }, new[] { user.GetCoinCount(), user.GetDiamondCount(), F.GetCardService().GetAllCards().Count });
	}

	static MyButton Button(string name, float x, ClickProbe receiver)
	{
		// The object stays inactive until every field is set. Awake and OnEnable of the added
		// components then run only once the sprite names, the target and the rectangle are in
		// place.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		item.x = x; item.width = 100; item.height = 50;
		go.AddComponent<tk2dBaseSprite>().spriteNames = new[] { "Play", "PlayPress" };
		MyButton button = go.AddComponent<MyButton>();
		button.onClickName = "Clicked";
		button.target = receiver.gameObject;
		go.SetActive(true);
		return button;
	}

	/// <summary>
	/// Taps at y = 10, which is inside both buttons' rectangles of height 50.
	/// </summary>
	static void Tap(float x) { Tap(new Vector3(x, 10, 0)); }

	// A press and release on a MyButton clicks; during guide 0 step 0 only StartButtom works.
	[Fact]
	public void GuidedButtonsClickOnlyWhenAllowed()
	{
		ClickProbe start = new GameObject("r1").AddComponent<ClickProbe>(), other = new GameObject("r2").AddComponent<ClickProbe>();
		Button("StartButtom", 0, start);
		Button("PetButtom", 200, other);
		IGuideService guide = F.GetGuideService();
		// During guide 0 at step 0, a tap on PetButtom at x 200 to 300 is ignored. A tap on
		// StartButtom clicks it and moves the guide to step 1.
		Tap(250);
		Assert.Equal(0, other.clicks);
		Tap(50);
		Assert.Equal(1, start.clicks);
		Assert.Equal(new[] { 0, 1 }, new[] { guide.GetGuideIndex(), guide.GetGuideStep() });
		// With the guide index at -1 the other button works, and the step is expected to read 0.
		guide.SetGuideIndex(-1);
		Tap(250);
		Assert.Equal(1, other.clicks);
		Assert.Equal(0, guide.GetGuideStep());
		NoErrors();
	}

	// The counters show the stored counts at Start and after a refresh notification.
	[Fact]
	public void CountersShowStoredCounts()
	{
		IUserInfoService user = F.GetUserInfoService();
		user.AddCoinCount(250);
		F.GetToolService().AddToolCount(TOOL_TYPE.DIE_RUSH, 2);
		UILabel coin = new GameObject("coin").AddComponent<UILabel>(), diamond = new GameObject("diamond").AddComponent<UILabel>();
		coin.gameObject.AddComponent<UITotalCoin>();
		diamond.gameObject.AddComponent<UITotalDiamond>();
		// The count label sits at ToolPanel/0/Icon/Count, and here it shows the DIE_RUSH count.
		GameObject slot = new GameObject("0");
		slot.transform.parent = new GameObject("ToolPanel").transform;
		GameObject icon = new GameObject("Icon");
		icon.transform.parent = slot.transform;
		UILabel tool = new GameObject("Count").AddComponent<UILabel>();
		tool.transform.parent = icon.transform;
		tool.gameObject.AddComponent<UITotalTool>();
		// The first frame runs Start, which fills all three labels from the stored counts.
		Host.Frame();
		Assert.Equal(new[] { "250", user.GetDiamondCount().ToString(), "2" }, new[] { coin.text, diamond.text, tool.text });
		user.AddCoinCount(50); user.AddDiamondCount(-9); F.GetToolService().AddToolCount(TOOL_TYPE.DIE_RUSH, 1);
		// All three refresh notifications are posted with the tool label as sender, and each label
		// updates to its new stored count.
		foreach (string name in new[] { NotificationConstant.UI_REFRESH_COIN_COUNT, NotificationConstant.UI_REFRESH_DIAMOND_COUNT, NotificationConstant.UI_REFRESH_TOOL_COUNT })
			NotificationCenter.DefaultCenter.PostNotification(tool, name);
		Assert.Equal(new[] { "300", user.GetDiamondCount().ToString(), "3" }, new[] { coin.text, diamond.text, tool.text });
		NoErrors();
	}

	// The sound buttons reach AudioActive, which swaps icons, stores the flag and sets effect volumes.
	[Fact]
	public void SoundButtonsMuteAndRestoreEffects()
	{
		GameObject audio = new GameObject("UIAudio");
		// Twelve sources start at 0.8 so that both muting and restoring can be seen.
		for (int i = 0; i < 12; i++) audio.AddComponent<AudioSource>().volume = 0.8f;
		audio.AddComponent<UIAudioController>();
		GameObject toggle = new GameObject("Toggle");
		new GameObject("On").transform.parent = toggle.transform;
		new GameObject("Off").transform.parent = toggle.transform;
		toggle.AddComponent<AudioActive>();
		AudioSettingControl buttons = new GameObject("Buttons").AddComponent<AudioSettingControl>();
		Host.Frame();
		AudioSource[] sources = audio.GetComponents<AudioSource>();
		IUserInfoService user = F.GetUserInfoService();
		buttons.CloseAudio();
		Assert.Equal(new[] { false, true }, new[] { toggle.transform.GetChild(0).gameObject.activeSelf, toggle.transform.GetChild(1).gameObject.activeSelf });
		Assert.Equal(0, user.GetAudioStutas());
		// Muting sets effect sources 1 to 11 to 0. Source 0 is expected at 0.4 both when muted and
		// after restoring, and the music status stays 1.
		Assert.Equal(new[] { 0.4f, 0f, 0f }, new[] { sources[0].volume, sources[1].volume, sources[11].volume });
		buttons.OpenAudio();
		Assert.True(toggle.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, user.GetAudioStutas());
		Assert.Equal(new[] { 0.4f, 0.8f, 0.8f }, new[] { sources[0].volume, sources[1].volume, sources[11].volume });
		Assert.Equal(1, user.GetMusicStutas());
		NoErrors();
	}

	// The side panel's mail marker follows the unread mail.
	[Fact]
	public void SidePanelMailMarkerFollowsUnreadMail()
	{
		// One unread system mail is stored before the side panel starts.
		PlayerPrefs.SetString(MailService.SYSTEM_MAIL_KEY, "[1]", true);
		GameObject panel = new GameObject("SidePanel");
		for (int i = 0; i < 6; i++) new GameObject("c" + i).transform.parent = panel.transform;
		// The mail marker sits under the panel's third child, and SideButtonMove is expected to
		// show it while mail is unread.
		new GameObject("MailMark").transform.parent = panel.transform.GetChild(2);
		SideButtonMove move = panel.AddComponent<SideButtonMove>();
		Host.Frame();
		move.showSidePanel();
		// Two frames are needed after showing or hiding the panel before the marker and the sixth
		// child are checked.
		Host.RunFrames(2);
		Assert.True(panel.transform.GetChild(2).GetChild(0).gameObject.activeSelf);
		NotificationCenter.DefaultCenter.PostNotification(move, NotificationConstant.UI_SIDE_PANEL_HIDE);
		Host.RunFrames(2);
		Assert.True(panel.transform.GetChild(5).gameObject.activeSelf);
		NoErrors();
	}

	// Rules: time count-downs, card levels, badge cap, guide steps.
	[Fact]
	public void ServiceRulesHoldAtTheirEdges()
	{
		ITimeService time = F.GetTimeService();
		time.RegisterCountDown("k", 60);
		// A count-down that was just registered reports 0 periods.
		Assert.Equal(0, time.GetCountDownAmount("k"));
		// 179 seconds with a 60-second period counts two whole periods, and a reset brings the
		// count back to 0.
		PlayerPrefs.SetString(TimeService.countDownKey + "k", "60," + DateTime.Now.AddSeconds(-179).Ticks, true);
		Assert.Equal(2, time.GetCountDownAmount("k"));
		time.ResetCountDown("k");
		Assert.Equal(0, time.GetCountDownAmount("k"));

		ICardService cards = F.GetCardService();
		Card card = cards.GetCard(cards.GetSelecTedDeafultCardID());
		Assert.Equal(102, F.GetLineUpService().GetLineUpFirstPostionCharacterId());
		// Six upgrades of character 102, the lineup's first position, stop at the level cap of 5.
		for (int i = 0; i < 6; i++) cards.PlayerUpgradeLevel(102);
		Assert.Equal(5, card.level);
		// The max-level upgrade of character 103 is expected to bring card 2 to level 5.
		cards.PlayerUpgradeMaxLevel(103);
		Assert.Equal(5, cards.GetCard(2).level);

		IBadgeService badge = F.GetBadgeService();
		// Seven badge steps stop at level 5.
		for (int i = 0; i < 7; i++) badge.UpdateToNextBadge();
		Assert.Equal(5, badge.GetBadgeLevel());
		Assert.Equal("Diamond", badge.GetNextBadgeName(4));

		IGuideService guide = F.GetGuideService();
		// Moving on from step 3 gives step 4 and leaves the guide index at 0.
		guide.SetGuideStep(3);
		guide.SetGuideStepToNext();
		Assert.Equal(new[] { 0, 4 }, new[] { guide.GetGuideIndex(), guide.GetGuideStep() });
		NoErrors();
	}
}

/*
 * Loads the home-screen prefabs from the HomeScenes folder next to this source file and drives
 * them through the test host. The tests cover the home panels and tool page with the start of a
 * normal run, the coin shop and its payment answers, the pet screen, character upgrades and feed
 * prices, refusals for too few coins, the level cap, how paid answers are routed, and a set of
 * small widgets. HomeHeard records each notification it is registered for. The static helpers load
 * a scene by name, register listeners, post notifications without a sender, read label text and
 * count message pop-ups. A payment succeeds only when SeerPayServer.NextAnswer is set before the
 * click, and the tests set it again before each click that should succeed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

// Hears the home screens' notifications (a handler is the method named by the notification).
public class HomeHeard : MonoBehaviour
{
	/// <summary>
	/// Notifications are kept in arrival order, and SmallScreens compares this list in that order.
	/// </summary>
	public List<Notification> got = new List<Notification>();
	/// <summary>
	/// Matches on the notification name only, so repeated notifications with the same name are not
	/// told apart.
	/// </summary>
	public bool Heard(string name) { return got.Exists(n => n.name == name); }
	/// <summary>
	/// Each handler below only forwards to Got, so the list holds exactly the notifications whose
	/// names were passed to Hear.
	/// </summary>
	void Got(Notification n) { got.Add(n); }
	void RefreshToolCount(Notification n) { Got(n); }
	void UI_SHOW_PLAYER_PANEL(Notification n) { Got(n); }
	void UI_PLAYERPAGE_AND_HOME(Notification n) { Got(n); }
	void UI_TOOL_HIDE(Notification n) { Got(n); }
	void UI_TOOL_SHOW(Notification n) { Got(n); }
	void UI_TOOL_ACTIVE_CONTROLER(Notification n) { Got(n); }
	void UI_HOME_ACTIVE_SHOW(Notification n) { Got(n); }
	void UI_ABOUT_PANEL_SHOW(Notification n) { Got(n); }
	void UI_MIAN_ZHESHENM_PAGE_SHOW(Notification n) { Got(n); }
	void INGAME_ON_HAPPY(Notification n) { Got(n); }
	void INGAME_ON_IDLE(Notification n) { Got(n); }
	void FlyFlagShow(Notification n) { Got(n); }
	void UI_START_MOVE_FINGER(Notification n) { Got(n); }
}

public class HomeTests : GameTest
{
	/// <summary>
	/// CallerFilePath fills in this source file's path at compile time, so the scenes are found in
	/// the source tree and not in the output folder.
	/// </summary>
	static string Here([CallerFilePath] string file = "") { return System.IO.Path.GetDirectoryName(file); }

	public HomeTests()
	{
		string scenes = System.IO.Path.Combine(Here(), "HomeScenes");   // the screens' layouts, as a scene holds them
		// xUnit builds a new instance for each test, and this check keeps the folder from being
		// added once per test.
		if (!Host.ResourceRoots.Contains(scenes)) Host.ResourceRoots.Add(scenes);
	}

	/// <summary>
	/// Renaming removes the "(Clone)" suffix that Instantiate adds, so the scene can be found by
	/// its plain name.
	/// </summary>
	static GameObject Scene(string name) { var g = (GameObject)Object.Instantiate(Resources.Load(name)); g.name = name; return g; }
	static HomeHeard Hear(params string[] names)
	{
		var h = new GameObject("heard").AddComponent<HomeHeard>();
		foreach (var n in names) NotificationCenter.DefaultCenter.AddObserver(h, n);
		return h;
	}
	/// <summary>
	/// A null sender is enough for these listeners, which only look at the notification's name.
	/// </summary>
	static void Post(string name) { NotificationCenter.DefaultCenter.PostNotification(null, name); }
	static string Text(Transform t) { return t.GetComponent<UILabel>().text; }
	static int Pops(GameObject root, string text)
	{
		int n = 0;
		// Only direct children of the root count, and the text must match exactly.
		for (int i = 0; i < root.transform.childCount; i++)
			if (root.transform.GetChild(i).name == "SimpleMessage" && Text(root.transform.GetChild(i)) == text) n++;
		return n;
	}
	/// <summary>
	/// Any log line that contains "Exception" fails the test, including one logged by an earlier
	/// step of the same test.
	/// </summary>
	static void NoExceptions() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }
	static IUserInfoService User { get { return ServiceFactory.SharedFactory.GetUserInfoService(); } }
	/// <summary>
	/// Adds the difference, so the balance ends at exactly the given value from any start. For
	/// example, 40 coins and SetCoins(100) adds 60.
	/// </summary>
	static void SetCoins(int coins) { User.AddCoinCount(coins - User.GetCoinCount()); }

	[Fact]
	public void HomePanelsToolPageAndNormalRunStart()
	{
		var home = Scene("Home");
		var heard = Hear("RefreshToolCount", "UI_SHOW_PLAYER_PANEL", "UI_PLAYERPAGE_AND_HOME", "UI_TOOL_HIDE", "UI_TOOL_SHOW", "UI_TOOL_ACTIVE_CONTROLER", "UI_HOME_ACTIVE_SHOW");
		// The first child of Role is the character list that the player panel's click shows and
		// the tool list's click hides.
		GameObject role = home.transform.Find("Role").gameObject, list = role.transform.GetChild(0).gameObject;
		var players = home.transform.Find("Players").GetComponent<ShowPlayerPanel>();
		// The panels point at one another across the Home prefab, so the links are set before the
		// first frame runs their Start methods.
		players.rolePanel = role;
		players.toolPanel = home.transform.Find("ToolPanel").gameObject;
		home.transform.Find("ToolList").GetComponent<ShowToolList>().uiPlayerSelect = role;
		Host.Frame();

		var page = home.transform.Find("Tools/Page").gameObject;
		// The tool page is shown and hidden by navigation names, and showing it also sends
		// RefreshToolCount.
		Post("UiNavigationShowTOOL_BUY_PAGE");
		Assert.True(page.activeSelf && heard.Heard("RefreshToolCount"));
		Post("UiNavigationHideTOOL_BUY_PAGE");
		Assert.False(page.activeSelf);

		// The drag flags start opposite to the values expected after the click, so the asserts
		// prove the click set them.
		UIStageItemMove.isOnDrag = true;
		UIStageItemMove.dragSwitch = false;
		players.gameObject.SendMessage("OnClick");
		Assert.True(list.activeSelf && UIStageItemMove.dragSwitch && !UIStageItemMove.isOnDrag);
		Assert.True(heard.Heard("UI_SHOW_PLAYER_PANEL") && heard.Heard("UI_PLAYERPAGE_AND_HOME") && heard.Heard("UI_TOOL_HIDE"));
		// isOnDrag is set again so the tool list's click must clear it as well.
		UIStageItemMove.isOnDrag = true;
		home.transform.Find("ToolList").GetComponent<ShowToolList>().OnClick();
		Assert.True(heard.Heard("UI_TOOL_SHOW") && !list.activeSelf && !UIStageItemMove.isOnDrag);
		home.transform.Find("Start").GetComponent<StartButtonControler>().ToolReturnHome();
		Assert.True(heard.Heard("UI_TOOL_ACTIVE_CONTROLER") && heard.Heard("UI_HOME_ACTIVE_SHOW"));

		var modes = ServiceFactory.SharedFactory.GetGameModeService();
		// The mode starts as UI_MODE so the switch to NORMAL_MODE made by StartGame can be seen.
		modes.SetCurrentGameMode(GameModeService.UI_MODE);
		home.transform.Find("Start").GetComponent<StartButtonControler>().StartGame();
		// The loading cover appears at once, while the level itself loads only on the next frame.
		Assert.True(home.transform.Find("UIPreLoader/Cover").gameObject.activeSelf);
		Assert.Equal(GameModeService.NORMAL_MODE, modes.GetCurrentGameMode());
		Host.Frame();
		Assert.Equal(GameStarter.GAME_LEVEL, Application.loadedLevelName);
		NoExceptions();
		Host.Reset();   // back home (the level load cleared the scene) for the tool page's start
		home = Scene("Home");
		modes.SetCurrentGameMode(GameModeService.UI_MODE);
		// Mystery box 7 is stored as active. The tool page's start is expected to empty the active
		// box skills while keeping the box's free dash for the run.
		PreviewLabs.PlayerPrefs.SetString(ToolService.ACTIVE_MYSERIOUS_BOX_KEY, "7", true);
		home.transform.Find("Tools/Button").gameObject.SendMessage("StartGameNormal");
		Assert.Equal(GameModeService.NORMAL_MODE, modes.GetCurrentGameMode());
		Assert.Equal(GameModeService.NORMAL_MODE, modes.GetLastGameMode());
		Assert.Empty(ServiceFactory.SharedFactory.GetToolService().GetNowActiveMyseriousBoxSkill());
		Assert.True(ServiceFactory.SharedFactory.GetSkillService().GetIfcanDierushFromMyserious());   // box 7's free dash kept for the run
		Host.Frame();
		Assert.Equal(GameStarter.GAME_LEVEL, Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void CoinShopPricesAndBillingAnswers()
	{
		var shop = Scene("Shop");
		Host.Frame();
		Post(NotificationConstant.UI_MARKET_SHOW);
		Host.Frame();
		Transform items = shop.transform.GetChild(0);
		Assert.True(items.gameObject.activeSelf);
		Assert.Equal("￥18", Text(items.GetChild(0).GetChild(0)));
		Assert.Equal("25000赛尔豆", Text(items.GetChild(3).GetChild(1)));
		Assert.Equal("￥10", Text(items.GetChild(3).GetChild(2).GetChild(0)));
		// The first five entries of the market list must match the five shop items in the same
		// order. The first two items have no button label, so only items from index 2 on are
		// checked for one.
		var market = SeerMarketDataProvider.GetMarketlistDatas();
		for (int i = 0; i < 5; i++) {
			var m = (SeerMarketData)market[i];
			Assert.Equal(new[] { "￥" + m.price, m.desc }, new[] { Text(items.GetChild(i).GetChild(0)), Text(items.GetChild(i).GetChild(1)) });
			if (i >= 2) Assert.Equal("￥" + m.price, Text(items.GetChild(i).GetChild(2).GetChild(0)));
		}

		// No pay answer is set, so clicking item 2 is expected to show one failure pop-up and
		// leave the 100 coins untouched.
		SetCoins(100);
		items.GetChild(2).GetChild(2).gameObject.SendMessage("Click");
		Assert.Equal(1, Pops(shop, "支付失败"));
		Assert.Equal(100, User.GetCoinCount());
		SeerPayServer.NextAnswer = "success";
		items.GetChild(3).GetChild(2).gameObject.SendMessage("Click");
		// Item 3 adds 25000 coins: 100 + 25000 = 25100.
		Assert.Equal(25100, User.GetCoinCount());
		Assert.Equal(1, Pops(shop, "购买成功"));
		int rush = ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH);
		SeerPayServer.NextAnswer = "success";
		items.GetChild(1).GetChild(2).gameObject.SendMessage("Click");
		// Item 1 adds 1888 coins and three DIE_RUSH tools.
		Assert.Equal(25100 + 1888, User.GetCoinCount());
		Assert.Equal(rush + 3, ServiceFactory.SharedFactory.GetToolService().GetToolCount(TOOL_TYPE.DIE_RUSH));

		Post(NotificationConstant.UI_MARKET_HIDE);
		Assert.False(items.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void PetScreenBrowsesEquipsAndUnlocks()
	{
		var pets = ServiceFactory.SharedFactory.GetPetDataService();
		// The unlock panel is reached by child indexes, so reordering the children of that prefab
		// changes which object this finds.
		var unlockPanel = Scene("MainUIRoot-Level1").transform.GetChild(0).GetChild(0).GetChild(15).gameObject;
		var screen = Scene("PetScreen");
		Host.Frame();
		// info is the pet detail panel, row holds the unlock, use and in-use buttons, and center
		// is the slider list that centers on a child.
		Transform info = screen.transform.GetChild(0), row = info.GetChild(3).GetChild(0);
		Transform center = screen.transform.GetChild(4).GetChild(1).GetChild(0);
		var all = pets.GetAllPets();
		Assert.Equal(6, center.childCount);   // the hidden template and the last five pets
		// Child i holds pet all[Count - 5 + i]. With six pets, children 0 to 4 hold the pets at
		// indexes 1 to 5.
		for (int i = 0; i < 5; i++) Assert.Equal(all[all.Count - 5 + i].id, center.Find(i.ToString()).GetComponent<SliderDataSetForPet>().pet.id);
		Assert.Equal("Sprout", Text(info.GetChild(1)));
		Assert.Equal("5000", Text(row.GetChild(0).GetChild(2)));
		Assert.True(row.GetChild(0).gameObject.activeSelf);

		// After centering, one frame is needed before the info panel shows the new pet.
		center.GetComponent<UICenterOnChild>().CenterOn(center.Find("1").gameObject);
		Host.Frame();
		Assert.Equal("Ember", Text(info.GetChild(1)));
		Assert.Equal("Warms the road ahead.", Text(info.GetChild(10)));
		Assert.Equal("Energy bottles give 0.2 more energy", Text(info.GetChild(5).GetChild(0).GetChild(2)));
		Assert.Equal("￥8", Text(row.GetChild(0).GetChild(1).GetChild(0)));
		// The centered pet's model is expected at scale 1.45, and it is the only model under the
		// slider's third child.
		Assert.Equal(1.45f, center.Find("1").GetComponent<SliderDataSetForPet>().nowGameobject.transform.localScale.x, 3);
		Assert.Equal(1, screen.transform.GetChild(4).GetChild(2).childCount);
		var unlock = row.GetChild(0).GetComponent<SeerPetUnLock>();
		// Pet 101 has a money price and no pay answer is set, so the unlock fails and the pet
		// stays unowned.
		unlock.UnlockPet();
		Assert.Equal(1, Pops(screen, "支付失败"));
		Assert.False(pets.GetPetOwnedStatus(101));

		pets.BuyTargetPet(104);   // owned, while no pet is in use: its use button shows
		center.GetComponent<UICenterOnChild>().CenterOn(center.Find("4").gameObject);
		// For an owned pet the unlock button is hidden and the use button, child 3, is shown.
		Assert.Equal(new[] { false, true }, new[] { row.GetChild(0).gameObject.activeSelf, row.GetChild(3).gameObject.activeSelf });

		center.GetComponent<UICenterOnChild>().CenterOn(center.Find("3").gameObject);
		// Pet 103 costs 5000 coins, so 6000 leaves 1000.
		SetCoins(6000);
		unlock.UnlockPet();
		Assert.Equal(1000, User.GetCoinCount());
		Assert.True(unlockPanel.activeSelf);
		// After about a second the pet is owned and in use, the unlock panel is hidden, and child
		// 4 marks the pet as in use.
		Host.RunSeconds(1.1f);
		Assert.True(pets.GetPetOwnedStatus(103));
		Assert.Equal(103, pets.GetUsedPet().id);
		Assert.False(unlockPanel.activeSelf);
		Assert.True(row.GetChild(4).gameObject.activeSelf);

		pets.BuyTargetPet(101);
		center.GetComponent<UICenterOnChild>().CenterOn(center.Find("1").gameObject);
		Assert.True(row.GetChild(3).gameObject.activeSelf);
		// Equipping acts on the centered pet, which is 101 here.
		screen.GetComponent<UIPetPanelRefresh>().EqiupmentPet();
		Assert.Equal(101, pets.GetUsedPet().id);
		Assert.True(row.GetChild(4).gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void CharacterUpgradeAndFeedPrice()
	{
		Scene("MainUIRoot-Level1");
		var info = Scene("CardInfo");
		Host.Frame();
		var cards = ServiceFactory.SharedFactory.GetCardService();
		int id = cards.GetSelecTedDeafultCardID();
		var unlock = info.transform.Find("A/B/C/Panel/Unlock").GetComponent<UnlockPlayer>();
		// RefreshPrice writes the same price to the panel's label and to the unlock button's
		// label.
		unlock.RefreshPrice();
		Assert.Equal("￥1000", Text(info.transform.Find("A/B/C/Panel/Prices/Price")));
		Assert.Equal("￥1000", Text(unlock.transform.Find("Prices/Price")));

		int level = cards.GetCard(id).level;
		var steps = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(cards.GetCard(id).characterId).levelInfoList;
		// Indexing the steps by the current level gives the cost of the next step.
		int cost = steps[level].levelCost;
		// One coin more than the cost leaves exactly 1. For example, a cost of 300 means 301 coins
		// before the upgrade and 1 after.
		SetCoins(cost + 1);
		unlock.UpgradePlay();
		Assert.Equal(level + 1, cards.GetCard(id).level);
		Assert.Equal(1, User.GetCoinCount());
		Assert.Equal((level + 1).ToString(), Text(info.transform.GetChild(0)));
		// The next cost is shown with the currency sign only when that step's levelType is 1.
		Assert.Equal((steps[level + 1].levelType == 1 ? "￥" : "") + steps[level + 1].levelCost, Text(info.transform.GetChild(1)));
		// The single remaining coin cannot pay for another level, so the upgrade is refused.
		unlock.UpgradePlay();
		Assert.Equal(1, Pops(info, "支付失败"));
		Assert.Equal(level + 1, cards.GetCard(id).level);

		Post(NotificationConstant.UI_REFRESH_UPGRADE_PRICE);
		Assert.Equal("请选择材料", Text(info.transform.Find("Feed/Hint")));
		// selectCards is static, so it is cleared in finally and later tests never see these two
		// cards.
		try {
			GeneralControler.selectCards.Add(new Card { topStar = 1, level = 1 });
			GeneralControler.selectCards.Add(new Card { topStar = 1, level = 3 });
			Post(NotificationConstant.UI_REFRESH_UPGRADE_PRICE);
			// The two one-star cards at levels 1 and 3 are expected to cost 200 together to feed.
			Assert.Equal("200", Text(info.transform.Find("Feed/Total")));
		} finally { GeneralControler.selectCards.Clear(); }

		var fresh = Scene("CardInfo").transform.Find("A/B/C/Panel/Unlock").GetComponent<UnlockPlayer>();
		Host.Frame();
		SeerPayServer.NextAnswer = "success";
		fresh.charcterId = 103;
		fresh.UnlockPlayerClick();   // a paid unlock on a screen that asked for no upgrade before it
		Host.RunSeconds(1.1f);
		// The success answer is expected to raise the selected card one more level, to level + 2.
		Assert.Equal(level + 2, cards.GetCard(id).level);
		NoExceptions();
	}

	[Fact]
	public void PricesRefuseTooFewCoinsAndLevelsStopAtFive()
	{
		Scene("MainUIRoot-Level1");
		var info = Scene("CardInfo");
		var screen = Scene("PetScreen");
		Host.Frame();
		var cards = ServiceFactory.SharedFactory.GetCardService();
		int id = cards.GetSelecTedDeafultCardID();
		var unlock = info.transform.Find("A/B/C/Panel/Unlock").GetComponent<UnlockPlayer>();
		int level = cards.GetCard(id).level;
		int cost = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(cards.GetCard(id).characterId).levelInfoList[level].levelCost;
		// One coin short of the cost: the level stays the same and one failure pop-up appears.
		SetCoins(cost - 1);
		unlock.UpgradePlay();
		Assert.Equal(level, cards.GetCard(id).level);
		Assert.Equal(1, Pops(info, "支付失败"));
		// 4999 is one coin below the 5000 shown for the first pet on the pet screen.
		SetCoins(4999);
		screen.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<SeerPetUnLock>().UnlockPet();
		Assert.Equal(1, Pops(screen, "支付失败"));
		Assert.False(ServiceFactory.SharedFactory.GetPetDataService().GetPetOwnedStatus(103));
		Assert.Equal(4999, User.GetCoinCount());

		while (cards.GetCard(id).level < 5) cards.PlayerUpgradeLevel(cards.GetCard(id).characterId);
		// The card has already been raised straight to level 5 through the service, and the coins
		// are set high so only the cap can refuse.
		SetCoins(1000000);
		// The log is cleared so the check below sees only the two calls that follow.
		Host.Log.Clear();
		unlock.UpgradePlay();
		unlock.UpgradeMaxLevel();
		Assert.Equal(5, cards.GetCard(id).level);
		Assert.Equal(1000000, User.GetCoinCount());
		// At the cap neither call takes coins or writes a PayItem line to the log.
		Assert.DoesNotContain(Host.Log, l => l.Contains("PayItem"));
		NoExceptions();
	}

	[Fact]
	public void PaidAnswersReachOnlyTheScreenThatAsked()
	{
		Scene("MainUIRoot-Level1");
		var info = Scene("CardInfo");
		var screen = Scene("PetScreen");
		var shop = Scene("Shop");
		Host.Frame();
		Post(NotificationConstant.UI_MARKET_SHOW);
		Host.Frame();
		var cards = ServiceFactory.SharedFactory.GetCardService();
		int id = cards.GetSelecTedDeafultCardID(), level = cards.GetCard(id).level;
		SetCoins(0);
		SeerPayServer.NextAnswer = "success";
		shop.transform.GetChild(0).GetChild(2).GetChild(2).gameObject.SendMessage("Click");
		// Two success answers for other item types are posted by hand, and no screen asked for
		// them. The 4000 coins are expected to come from the shop click alone, and the pet and
		// card stay unchanged.
		var data = new Hashtable { { "PayItemType", "UNLOCKQQ" } };
		NotificationCenter.DefaultCenter.PostNotification(null, NotificationConstant.SEER_PAY_GAME_SUCCESS, data);
		data["PayItemType"] = "SEERDOU60000";
		NotificationCenter.DefaultCenter.PostNotification(null, NotificationConstant.SEER_PAY_GAME_SUCCESS, data);
		Host.RunSeconds(1.1f);
		Assert.Equal(4000, User.GetCoinCount());
		Assert.False(ServiceFactory.SharedFactory.GetPetDataService().GetPetOwnedStatus(103));
		Assert.Equal(level, cards.GetCard(id).level);
		NoExceptions();
	}

	[Fact]
	public void SmallScreens()
	{
		var heard = Hear("UI_ABOUT_PANEL_SHOW", "UI_MIAN_ZHESHENM_PAGE_SHOW", "INGAME_ON_HAPPY", "INGAME_ON_IDLE", "FlyFlagShow", "UI_START_MOVE_FINGER");
		var small = Scene("Small");
		Host.Frame();
		Assert.True(small.transform.Find("Ctcc/Shown").gameObject.activeSelf);
		var shrink = small.transform.Find("Shrink");
		// Each label is expected to end at the size given here. Shrink keeps 200 by 80 with a font
		// size of 40 but is scaled to half.
		Assert.Equal(new[] { 200, 80, 40 }, new[] { shrink.GetComponent<UILabel>().width, shrink.GetComponent<UILabel>().height, shrink.GetComponent<UILabel>().fontSize });
		Assert.Equal(0.5f, shrink.localScale.x);
		Assert.Equal(80, small.transform.Find("Clamp").GetComponent<UILabel>().height);
		Assert.Equal(new[] { 100, 40 }, new[] { small.transform.Find("Free").GetComponent<UILabel>().width, small.transform.Find("Free").GetComponent<UILabel>().height });
		Assert.Equal(new[] { 200, 40 }, new[] { small.transform.Find("Height").GetComponent<UILabel>().width, small.transform.Find("Height").GetComponent<UILabel>().height });

		var buttons = small.transform.Find("Buttons").gameObject;
		// Four messages are expected to produce exactly these five notifications in this order.
		foreach (var m in new[] { "ShowAboutMessage", "MianZheShengMingShouw", "OnClick", "test" }) buttons.SendMessage(m);
		Assert.Equal(new[] { "UI_ABOUT_PANEL_SHOW", "UI_MIAN_ZHESHENM_PAGE_SHOW", "INGAME_ON_HAPPY", "INGAME_ON_IDLE", "FlyFlagShow" }, heard.got.ConvertAll(n => n.name));
		// The fifth notification carries its text under the FLY_FLAG_MESSAGE key.
		Assert.Equal("技能发动", heard.got[4].data[FlyFlagLabelControl.FLY_FLAG_MESSAGE]);

		var slider = small.transform.Find("Cards").GetComponent<UI3dDragSliderManagerForCard>();
		Assert.Equal(7, slider.dragOffsetPrefabItemNames.Count);
		Assert.Equal("PrimitiveObjects/InGameCharacters/character101", slider.dragOffsetPrefabItemNames[6].modelPrefabName);
		// The offset prefab's name is taken from the "3dmodel" field of player 100.
		Assert.Equal("UI/Homepage/" + PlayerDataProvider.getPlayers()[100]["3dmodel"], slider.dragOffsetPrefabItemNames[0].offsetPrefabName);
		// Nothing is asserted for this call, and NoExceptions below only checks that it threw
		// nothing.
		small.transform.Find("Wiki").GetComponent<PlayerWikiController>().RefreshOwnerData();

		int step = ServiceFactory.SharedFactory.GetGuideService().GetGuideStep();
		var view = small.transform.Find("EventDetailPage_ok_really/A/View");
		// A touch that starts at (100, 100) and ends one frame later at (100, 200) is a 100-pixel
		// upward drag.
		Host.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) });
		Host.Frame();
		Host.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 200) });
		// After 1.2 seconds the hint is already hidden but the swipe guide is still shown. About
		// 0.2 seconds later the view has settled, the guide has moved on, and the guide step has
		// gone up by one.
		Host.RunSeconds(1.2f);
		Assert.False(small.transform.Find("Guide/Swipe/Hint").gameObject.activeSelf);
		Assert.True(small.transform.Find("Guide/Swipe").gameObject.activeSelf);
		Host.RunSeconds(0.2f);
		Assert.InRange(view.localPosition.y, 420f, 426.5f);
		Assert.False(small.transform.Find("Guide/Swipe").gameObject.activeSelf);
		Assert.True(small.transform.Find("Guide").GetChild(1).gameObject.activeSelf);
		Assert.True(heard.Heard("UI_START_MOVE_FINGER"));
		Assert.Equal(step + 1, ServiceFactory.SharedFactory.GetGuideService().GetGuideStep());
		NoExceptions();

		// Clicking the immediate-mode GUI button named "aaa" is expected to load that scene on the
		// next frame.
		Host.ClickGuiButton("aaa");
		Host.Frame();
		Assert.Equal("SceneForPaishouFinalTang", Application.loadedLevelName);
	}
}

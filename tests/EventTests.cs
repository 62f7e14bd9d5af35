/*
 * Drives the game's event code end to end inside the Host frame loop, against an event server that
 * each test starts from its seed. The client checks call the async service directly and read the
 * callback result right after each call returns. The start-up tests build a scene root, run twelve
 * frames and check the stored preferences, the guide state and the notifications that
 * EventRecorder captured. The market and milestone tests build small object trees by hand, press
 * buttons or tap positions, and check labels, wallet and task state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EventServer;
using UnityEngine;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

/// <summary>Events and start-up, each test with its own event server stand-in on loopback.</summary>
public class EventTests : GameTest
{
	/// <summary>
	/// The server is per test instance, and some tests dispose it mid-test and set it to null so
	/// that it is not disposed a second time.
	/// </summary>
	EventServerHost server = EventServerHost.StartFromSeed();

	/// <summary>
	/// netStat is static, so it is reset here or a value set by one test's start-up would carry
	/// into the next; server can already be null here.
	/// </summary>
	public override void Dispose() { if (server != null) server.Dispose(); EventLocalService.netStat = false; base.Dispose(); }

	/// <summary>
	/// Matches any log line containing "Exception", so an exception that was caught and logged
	/// fails the test even when every assertion passes.
	/// </summary>
	void NoExceptionLogged() { Assert.DoesNotContain(Host.Log, l => l.Contains("Exception")); }

	[Fact]
	public void ServerCallsGiveComputedResults()
	{
		EventServiceAsync client = new EventServiceAsync();
		// The result is read on the next line, so the test relies on the client running the
		// callback before joinEvent returns; otherwise join stays null and the test throws.
		JoinEventResult join = null; client.joinEvent(300, 1, r => join = r);
		Assert.True(join.groupId > 0);
		GetUserRankResult rank = null; client.getUserRank(100, 1, r => rank = r);
		Assert.Equal(100, rank.count);
		UpdateScoreResult update = null; client.updateScore(new UpdateScoreParam { eventId = 1, userId = 100, score = 60, scoreMultiple = 3 }, r => update = r);
		Assert.Equal(21, update.userRank);   // 180: players 181..200 ahead
		client.getUserRank(100, 1, r => rank = r);
		// The same query gave 100 before the update, so the server ranks by the stored score of
		// 180 (60 times 3).
		Assert.Equal(20, rank.count);
		NearByRank near = null; client.getRank(50, 1, r => near = r);
		// Around user 50 the neighbours above are listed nearest first (scores 51, 52, ...), and
		// the 50 below run from id 49 down to 0.
		Assert.Equal(new[] { 51, 52 }, near.higherRanks.Take(2).Select(x => x.eventScore));
		Assert.Equal(Enumerable.Range(0, 50).Reverse(), near.lowerRanks.Select(x => x.user.id));
		Assert.Equal("A50", near.userSelf.user.name);
		GetServerTimeResult time = null; client.getServerTime(r => time = r);
		// The server's time must be no more than five seconds behind the local clock and not ahead
		// of it.
		Assert.InRange((DateTime.Now - time.nowTime).TotalSeconds, 0, 5);
	}

	[Fact]   // the game's own event-service test scenes run against the stand-in and report
	public void EventServiceTestScenesRunAndReport()
	{
		// Each test scene has its own object; a single Host.Frame runs all of their start-up and
		// server calls.
		new GameObject("update").AddComponent<EventServiceUpdateScoreTest>();
		new GameObject("rank").AddComponent<EventServiceGetRankTest>();
		new GameObject("join").AddComponent<EventServiceJoinEventTest>();
		new GameObject("userRank").AddComponent<EventServiceGetUserRankTest>();
		new GameObject("time").AddComponent<EventServiceGetServerTimeTest>();
		Host.Frame();
		Assert.Equal(4, Host.Log.Count(l => l == "test complete"));
		Assert.Contains("test success complete", Host.Log);
		Assert.Equal(2, Host.Log.Count(l => l == "test s complete"));   // the user-rank and the server-time scenes
		NoExceptionLogged();
	}

	[Fact]
	public void RejectedOrUnreachableCallsGiveNull()
	{
		EventServiceAsync client = new EventServiceAsync();
		bool called = false;
		// Only this callback sets a flag: the others assert null inside themselves, which checks
		// nothing unless they are actually called.
		client.joinEvent(400, 100000, r => { called = true; Assert.Null(r); });
		client.getRank(50, 2, r => Assert.Null(r));   // event 2 exists, nobody has joined it
		client.getUserRank(5, 2, r => Assert.Null(r));
		client.updateScore(new UpdateScoreParam { eventId = 2, userId = 5, score = 10, scoreMultiple = 1 }, r => Assert.Null(r));
		// Shutting the server down makes the last call unreachable rather than rejected.
		server.Dispose(); server = null;
		client.getServerTime(r => Assert.Null(r));
		Assert.True(called);
	}

	[Fact]
	public void EventStatusFollowsItsDates()
	{
		IEventLocalService local = ServiceFactory.SharedFactory.GetEventLocalService();
		// Offsets are hours from now, so an end of -0.001 hours means the event closed 3.6 seconds
		// ago, and that already counts as CLOSED.
		Func<double, double, EventStatus> status = (start, end) => local.GetEventStatus(new EventInfo { startTime = DateTime.Now.AddHours(start), endTime = DateTime.Now.AddHours(end) });
		Assert.Equal(EventStatus.OPEN, status(-1, 1));
		Assert.Equal(EventStatus.PRE_OPEN, status(1, 2));
		Assert.Equal(EventStatus.CLOSED, status(-2, -0.001));
		Assert.Equal(EventStatus.CLOSED, local.GetEventStatus(null));
	}

	// The first scene's start-up root (the loading cover four levels down, the navigation), as the example builds it; runs start-up.
	static EventRecorder StartUp(out GameObject cover)
	{
		GameObject root = new GameObject("UI Root");
		Transform parent = root.transform;
		// Each new level is parented to the previous one, giving UI
		// Root/Camera/Anchor/Panel/LoadingCover, and the loop leaves parent on the cover.
		foreach (string name in new[] { "Camera", "Anchor", "Panel", "LoadingCover" }) { GameObject level = new GameObject(name); level.transform.parent = parent; parent = level.transform; }
		cover = parent.gameObject;
		EventRecorder seen = root.AddComponent<EventRecorder>();
		root.AddComponent<NavigationController>();
		root.AddComponent<UIPreloader>();
		// Start-up is expected to finish within these twelve frames; every assertion after StartUp
		// reads its end state.
		Host.RunFrames(12);
		return seen;
	}

	static int UserId { get { return ServiceFactory.SharedFactory.GetUserService().GetUserId(); } }

	[Fact]
	public void StartUpListsEventsStoresRanksResumesTheTutorialAndShowsHome()
	{
		EventServiceAsync client = new EventServiceAsync();
		// The group id is stored under EVENT_GROUP_ID_{event}_{user}, the key start-up reads to
		// decide which events to ask ranks for; one event id is negative.
		foreach (int eventId in new[] { 1, -1540856447 })
		{
			JoinEventResult join = null; client.joinEvent(UserId, eventId, r => join = r);
			PreviewLabs.PlayerPrefs.SetInt("EVENT_GROUP_ID_" + eventId + "_" + UserId, join.groupId, true);   // as the event page kept it
		}
		// The score is posted before rank is read, so rank.count already reflects the 150.
		client.updateScore(new UpdateScoreParam { eventId = 1, userId = UserId, score = 150, scoreMultiple = 1 }, r => { });
		GetUserRankResult rank = null; client.getUserRank(UserId, 1, r => rank = r);
		IGuideService guide = ServiceFactory.SharedFactory.GetGuideService();
		// Start-up resumes the tutorial by moving the step from 3 to 4 while keeping index 6.
		guide.SetGuideIndex(6); guide.SetGuideStep(3);
		GameObject cover;
		EventRecorder seen = StartUp(out cover);
		Assert.Equal(new[] { "UI_HOME_ACTIVE_SHOW" }, seen.names);
		Assert.False(cover.activeSelf);
		IEventLocalService local = ServiceFactory.SharedFactory.GetEventLocalService();
		Assert.Equal("event_bg_2", local.GetAssignEventInfo(2).eventBackGroundName);   // the server's list
		// The stored rank is the server's count plus one: the players ahead plus the user.
		Assert.Equal(rank.count + 1, PreviewLabs.PlayerPrefs.GetInt("EVENT_USER_RANK_1"));
		Assert.Equal(11, PreviewLabs.PlayerPrefs.GetInt("EVENT_USER_RANK_-1540856447"));   // joined with 0: players 1..10 ahead
		Assert.Equal(6, guide.GetGuideIndex());
		Assert.Equal(4, guide.GetGuideStep());
		NoExceptionLogged();
	}

	[Fact]
	public void StartUpShowsHomeOnceWhenOnlyTheLastRankReplyFails()
	{
		JoinEventResult join = null; new EventServiceAsync().joinEvent(UserId, 1, r => join = r);
		PreviewLabs.PlayerPrefs.SetInt("EVENT_GROUP_ID_1_" + UserId, join.groupId, true);
		// Event 2 has a stored group id but the user never joined it on the server; the home
		// notification must still come exactly once.
		PreviewLabs.PlayerPrefs.SetInt("EVENT_GROUP_ID_2_" + UserId, 1, true);   // kept here, unknown to the server: its rank reply fails
		GameObject cover;
		Assert.Equal(new[] { "UI_HOME_ACTIVE_SHOW" }, StartUp(out cover).names);
		Assert.Equal(201, PreviewLabs.PlayerPrefs.GetInt("EVENT_USER_RANK_1"));   // joined with 0: the seed's 200 ahead
		// A failed rank reply stores no key at all, rather than a default rank.
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("EVENT_USER_RANK_2"));
		NoExceptionLogged();
	}

	[Fact]
	public void StartUpWithTheServerDownUsesTheLocalListAndStillShowsHome()
	{
		// With the server down before start-up, the event list can only come from local data:
		// event 1 is known with its four landmark prizes, event 2 is absent, and no rank is
		// stored.
		server.Dispose(); server = null;
		PreviewLabs.PlayerPrefs.SetInt("EVENT_GROUP_ID_1_" + UserId, 1, true);
		PreviewLabs.PlayerPrefs.SetBool("EVENT_RANK_DATA_UPDATED_1", true, true);
		PreviewLabs.PlayerPrefs.SetInt("LAST_UNDERWAY_EVENT_ID", 1, true);
		ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.EVENT_MODE);   // last mode the event mode: no network, so it stays home
		GameObject cover;
		EventRecorder seen = StartUp(out cover);
		Assert.Equal(new[] { "UI_HOME_ACTIVE_SHOW" }, seen.names);
		IEventLocalService local = ServiceFactory.SharedFactory.GetEventLocalService();
		Assert.Equal(4, local.GetAssignEventInfo(1).eventLandMarkPrize.Count);
		Assert.Null(local.GetAssignEventInfo(2));
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("EVENT_USER_RANK_1"));
		NoExceptionLogged();
	}

	[Fact]
	public void LastChallengeModeReopensTheBadgePanel()
	{
		ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.CHALLANGE_MODE);   // a badge challenge run was under way
		// The panel is the BadgePage's first child, Page; start-up must activate it and set the
		// last mode back to UI_MODE.
		GameObject panel = Scene("BadgePage", "BadgePage : BadgePageController\n  -Page\n").transform.GetChild(0).gameObject;
		GameObject cover;
		Assert.Equal(new[] { "UI_HOME_ACTIVE_SHOW" }, StartUp(out cover).names);
		Assert.True(panel.activeSelf);
		Assert.True(UIPreloader.isLastChallenge);
		Assert.Equal(GameModeService.UI_MODE, ServiceFactory.SharedFactory.GetGameModeService().GetLastGameMode());
		NoExceptionLogged();
	}

	[Fact]
	public void LastEventModeAsksForTheEventDetailAndRankPagesInOrder()
	{
		PreviewLabs.PlayerPrefs.SetInt("EVENT_GROUP_ID_1_" + UserId, 1, true);
		PreviewLabs.PlayerPrefs.SetBool("EVENT_RANK_DATA_UPDATED_1", true, true);
		PreviewLabs.PlayerPrefs.SetInt("LAST_UNDERWAY_EVENT_ID", 1, true);
		ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.EVENT_MODE);
		GameObject cover;
		EventRecorder seen = StartUp(out cover);
		// The event, detail and rank pages are each shown and then hidden in turn before the next
		// is shown, after home.
		Assert.Equal(new[] { "UI_HOME_ACTIVE_SHOW", "UiNavigationShowEVENT_PAGE", "UiNavigationHideEVENT_PAGE", "UiNavigationShowEVENT_DETAIL_PAGE",
			"UiNavigationHideEVENT_DETAIL_PAGE", "UiNavigationShowEVENT_RANK_PAGE" }, seen.names);
		// seen.data holds only the last notification's data, so the rank-page notification carries
		// both the rank mode and the event id.
		Assert.Equal(EventRankMode.RETURN, seen.data[EventRankPanelActiveController.EVENT_RANK_PAGE_MODE_KEY]);
		Assert.Equal(1, seen.data[EventPageActiveController.EVENT_ID_KEY]);
		Assert.True(EventLocalService.isNormalDetailPage);
		NoExceptionLogged();
	}

	// The home root with navigation and the event market page holder; the market opened by its button.
	static Transform OpenMarket(int eventCoins, out EventRecorder seen)
	{
		IUserInfoService wallet = ServiceFactory.SharedFactory.GetUserInfoService();
		// Adds the difference, which can be negative, so the wallet ends with exactly eventCoins.
		wallet.AddEventCoinCount(eventCoins - wallet.GetEventCoinCount());
		ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);   // the tutorial is done
		GameObject home = new GameObject("UI Root");
		home.AddComponent<NavigationController>();
		seen = home.AddComponent<EventRecorder>();
		GameObject market = new GameObject("EventMarket");
		market.transform.parent = home.transform;
		market.AddComponent<EventMarketActiveController>();
		EventMarketButton button = new GameObject("EventMarketButton").AddComponent<EventMarketButton>();
		// The first frame runs Start on the recorder, the navigation and the market; the second
		// lets the page built by GotoEventMarket appear as the market's first child.
		Host.Frame();
		button.GotoEventMarket();
		Host.Frame();
		return market.transform.GetChild(0);
	}

	static string Buy(Transform page, int slot)
	{
		// Taps the world position of the row's second child, its buy button, under the page's
		// first child.
		Tap(page.GetChild(0).GetChild(slot).GetChild(1).position);   // the row's buy button, where the row stands
		Transform root = page.parent.parent;
		// A message counts only if it is the last child of the page's grandparent and is named
		// SimpleMessage; otherwise the result is null.
		return root.GetChild(root.childCount - 1).name == "SimpleMessage" ? root.GetChild(root.childCount - 1).GetComponent<UILabel>().text : null;
	}

	[Fact]
	public void EventMarketOpensThroughNavigationAndSellsACardForEventCoins()
	{
		EventRecorder seen;
		Transform page = OpenMarket(1234, out seen);
		Transform rows = page.GetChild(0);
		Assert.Equal(4, rows.childCount);
		Assert.Equal(new[] { "300", "500", "200", "400" }, Enumerable.Range(0, 4).Select(i => rows.GetChild(i).GetChild(1).GetChild(0).GetComponent<UILabel>().text));
		Assert.Equal(new[] { "Seahorse", "Saixiaoxi", "Ember", "Bubble" }, Enumerable.Range(0, 4).Select(i => rows.GetChild(i).GetChild(0).GetComponent<UILabel>().text));
		// The coin label uses thousands separators: 1234 shows as "1,234".
		Assert.Equal("1,234", page.GetChild(1).GetChild(0).GetComponent<UILabel>().text);
		ICardService cards = ServiceFactory.SharedFactory.GetCardService();
		int saixiaoxi = cards.GetAllCards().Count(c => c.characterId == 102);
		Assert.Null(Buy(page, 1));
		Assert.Equal(734, ServiceFactory.SharedFactory.GetUserInfoService().GetEventCoinCount());   // the second row's 500
		Assert.Equal(saixiaoxi + 1, cards.GetAllCards().Count(c => c.characterId == 102));
		Assert.Equal(new[] { "UI_BUY_CARD_PANEL_SHOW" }, seen.names);
		// The card id is read under CARD_ID plus slot index 0, the first card of the notification.
		Assert.Equal(102, seen.data[MarketCardController.CARD_ID + 0]);
		NoExceptionLogged();
	}

	[Fact]
	public void EventMarketRefusesPetSlotsBelowBadge3AndTooFewCoins()
	{
		EventRecorder seen;
		Transform page = OpenMarket(300, out seen);
		// Slot 2 (the pet row) is refused before any price check, because no badge upgrades were
		// made; slot 1 costs 500, more than the 300 in the wallet.
		Assert.Equal("请先解锁宠物功能", Buy(page, 2));
		Assert.Equal("赛事货币不足", Buy(page, 1));
		Assert.Equal(300, ServiceFactory.SharedFactory.GetUserInfoService().GetEventCoinCount());
		// Neither refusal charges coins or sends a notification.
		Assert.Empty(seen.names);
	}

	[Fact]
	public void EventMarketPetIsOwnedThenLevelledAndAFullPetRefunded()
	{
		// Three upgrades reach badge 3, which unlocks the pet row.
		for (int i = 0; i < 3; i++) ServiceFactory.SharedFactory.GetBadgeService().UpdateToNextBadge();
		EventRecorder seen;
		Transform page = OpenMarket(1000, out seen);
		IPetService pets = ServiceFactory.SharedFactory.GetPetDataService();
		Assert.Null(Buy(page, 2));
		Assert.True(pets.GetPet(101).owned);
		Assert.Equal(101, seen.data[MarketCardController.CARD_ID + 0]);
		int level = pets.GetPet(101).level;
		Assert.Equal("你的Ember已提升一级！", Buy(page, 2));
		Assert.Equal(level + 1, pets.GetPet(101).level);
		while (pets.CanGoToNextLevel(101)) pets.BuyTargetPet(101);
		Assert.Equal("您的宠物已满级", Buy(page, 2));
		// 1000 minus two purchases of 200 leaves 600, so the attempt at full level ends with no
		// charge.
		Assert.Equal(600, ServiceFactory.SharedFactory.GetUserInfoService().GetEventCoinCount());
	}

	[Fact]
	public void MilestonesDrawMarkersAndProgressAndGrantOnePrize()
	{
		IList<EventInfo> events = ServiceFactory.SharedFactory.GetEventService().GetAllEventInfo();
		ServiceFactory.SharedFactory.GetEventLocalService().SetEventList(events);   // as start-up does
		ITaskService tasks = ServiceFactory.SharedFactory.GetTaskService();
		// Tasks 10 and 11 are complete and unrewarded; task 12's progress of 2500 drives the fill
		// and the next-target label.
		tasks.SetTaskIsComplete(10, true); tasks.SetTaskIsComplete(11, true); tasks.SetTaskProgressCurrentCount(12, 2500);
		GameObject bar = new GameObject("Milestones");
		// Children are found by index: 0 Scales, 1 Bar (with Fill), 2 Next, 3 Three, 4 Four.
		foreach (string name in new[] { "Scales", "Bar", "Next", "Three", "Four" }) new GameObject(name).transform.parent = bar.transform;
		new GameObject("Fill").AddComponent<UISprite>().transform.parent = bar.transform.GetChild(1);
		bar.transform.GetChild(2).gameObject.AddComponent<UILabel>();
		EventRecorder seen = bar.AddComponent<EventRecorder>();
		Host.Frame();
		int coins = ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount();
		bar.AddComponent<EventMilestoneRefresh>().RefreshMilestone(events[0], true);
		Transform scales = bar.transform.GetChild(0);
		Assert.Equal(new[] { "1,000米", "2,000米", "3,000米", "5,000米" }, Enumerable.Range(0, 4).Select(i => scales.GetChild(i).GetChild(0).GetComponent<UILabel>().text));
		// The markers are evenly spaced 120.5 apart (-119.5, 1, 121.5, 242) even though the last
		// distance step is 2000 rather than 1000.
		Assert.Equal(new[] { -119.5f, 1f, 121.5f, 242f }, Enumerable.Range(0, 4).Select(i => scales.GetChild(i).localPosition.x));
		Assert.Equal("X500", scales.GetChild(0).GetChild(4).GetComponent<UILabel>().text);
		Assert.Equal(309, bar.transform.GetChild(1).GetChild(0).GetComponent<UISprite>().width);   // (int)((0.5 + 500/1000 * 0.25) * 482) + 8
		Assert.Equal("奔跑3000米", bar.transform.GetChild(2).GetComponent<UILabel>().text);
		Assert.True(tasks.GetTaskIsGetReward(10));
		Assert.False(tasks.GetTaskIsGetReward(11));   // one prize a call
		// The 500 coins granted match the first marker's "X500" label, which belongs to task 10.
		Assert.Equal(coins + 500, ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount());
		// The reward panel is announced only after a delay, hence the 1.3 seconds run before
		// checking.
		Host.RunSeconds(1.3f);
		Assert.Equal(new[] { "GetRewardPanelShow" }, seen.names);
		Assert.Equal(10, ((Task)seen.data[TaskService.GET_REWARD_TASK_KEY]).id);
		NoExceptionLogged();
	}
}

/// <summary>Records the notifications the event tests look for, in order, with the last one's data.</summary>
public class EventRecorder : MonoBehaviour
{
	public List<string> names = new List<string>();
	public Hashtable data;
	/// <summary>
	/// Registration happens in Start, so a recorder has to have had a Host frame before it can see
	/// anything; the tests run one before acting.
	/// </summary>
	void Start()
	{
		foreach (string name in new[] { "UI_HOME_ACTIVE_SHOW", "UiNavigationShowEVENT_PAGE", "UiNavigationHideEVENT_PAGE", "UiNavigationShowEVENT_DETAIL_PAGE",
			"UiNavigationHideEVENT_DETAIL_PAGE", "UiNavigationShowEVENT_RANK_PAGE", "UI_BUY_CARD_PANEL_SHOW", "GetRewardPanelShow" })
			NotificationCenter.DefaultCenter.AddObserver(this, name);
	}
	/// <summary>
	/// Each registered name has a same-named method below, and all of them append here; data is
	/// overwritten, so only the latest notification's data is kept.
	/// </summary>
	void Seen(Notification n) { names.Add(n.name); data = n.data; }
	void UI_HOME_ACTIVE_SHOW(Notification n) { Seen(n); }
	void UiNavigationShowEVENT_PAGE(Notification n) { Seen(n); }
	void UiNavigationHideEVENT_PAGE(Notification n) { Seen(n); }
	void UiNavigationShowEVENT_DETAIL_PAGE(Notification n) { Seen(n); }
	void UiNavigationHideEVENT_DETAIL_PAGE(Notification n) { Seen(n); }
	void UiNavigationShowEVENT_RANK_PAGE(Notification n) { Seen(n); }
	void UI_BUY_CARD_PANEL_SHOW(Notification n) { Seen(n); }
	void GetRewardPanelShow(Notification n) { Seen(n); }
}

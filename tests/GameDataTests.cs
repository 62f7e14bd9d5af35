/*
 * Checks that GameDataService reads each lookup table from the bundled resource files. The tests
 * cover single lookups and the answers for inputs past a table's end, the negative special star
 * codes, and the draw-chance arrays. They also check that the tables cover every pet level and
 * starting card level that the pet service and star range can reach. RunningSums rebuilds a draw
 * column straight from its file, so the service's arrays are compared against the file and not
 * against themselves. The last test switches GameModeService through several modes and checks
 * which mode it remembers as the previous one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace GameTests;
using Assert = Xunit.Assert;

public class GameDataTests : GameTest
{
	// Running sums of one column of a bundled draw table (header row skipped), padded to n slots.
	static float[] RunningSums(string file, int col, int n)
	{
		// The path starts from AppContext.BaseDirectory, so the Resources folder must be copied
		// next to the test binaries.
		var rows = File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", file)).Skip(1).Where(l => l.Trim().Length > 0).ToArray();
		var sums = new float[n]; float s = 0;
		for (int i = 0; i < n; i++) {
			// Runs of tabs and spaces count as one separator. The invariant culture makes a
			// decimal point parse the same under every current culture.
			if (i < rows.Length) s += float.Parse(rows[i].Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[col], CultureInfo.InvariantCulture);
			sums[i] = s;
		}
		return sums;
	}

	[Fact]
	public void EachTableIsReadFromItsFile()
	{
		var d = new GameDataService();
		// A third argument of 11 is expected to fall outside the table and give 0, not an
		// exception.
		Assert.Equal(1.2f, d.GetCardScoreMultiplier(2, 3, 0), 3);
		Assert.Equal(0f, d.GetCardScoreMultiplier(2, 3, 11));
		Assert.Equal(100, d.GetCostOfFeedCard(1, 2));
		Assert.Equal(100, d.GetExpForNextCardLevel(1, 1));
		// A next-level cost of -1 is the expected answer when the card has no further level.
		Assert.Equal(-1, d.GetExpForNextCardLevel(1, 10));
		Assert.Equal(0.98f, d.GetPetScoreMultiplier(4, 30), 3);
		Assert.Equal(200, d.GetCostOfUpgradePet(1, 1));
		Assert.Equal("coin", d.GetCostTypeOfUpgradePet(1, 1));
		Assert.Equal(1f, d.GetTailScoreMultiplyValue(10, 10), 3);
		Assert.Equal(300, d.GetCostForNextTailLevel(5, 2));
		var info = d.GetPlayerUpgradeInfoByPlayerId(104);
		Assert.Equal(5, info.levelInfoList.Count);
		Assert.Equal(new[] { 0, 0, 0, 1, 1 }, info.levelInfoList.Select(l => l.levelType));
		Assert.Equal(5, info.maxLevel);
		// An id that has no upgrade row gives null.
		Assert.Null(d.GetPlayerUpgradeInfoByPlayerId(7));
	}

	[Fact]
	public void SpecialStarCodesAndUnknownStars()
	{
		var d = new GameDataService();
		// Star codes -100 and -99 have their own rows, each with its own top level, feed
		// experience and feed cost.
		Assert.Equal(new[] { 40, 60 }, new[] { d.GetTopLevelForStar(-100), d.GetTopLevelForStar(-99) });
		Assert.Equal(new[] { 40000, 90000 }, new[] { d.GetExpOfFeedCard(-100, 1), d.GetExpOfFeedCard(-99, 1) });
		Assert.Equal(new[] { 100, 200 }, new[] { d.GetCostOfFeedCard(-100, 1), d.GetCostOfFeedCard(-99, 1) });
		Assert.Equal(0, d.GetExpForNextCardLevel(-100, 1));
		// An unknown star gives -1 instead of throwing, and the test also expects the rejected
		// value to be written to the host log.
		Assert.Equal(-1, d.GetTopLevelForStar(6));
		Assert.Equal(-1, d.GetStartLevelForStar(0));
		Assert.Contains("illegal topStar value 6", UnityEngine.Host.Log);
	}

	[Fact]
	public void DrawChancesAreRunningSumsEndingAt100()
	{
		new GameDataService();
		// The first construction only loads the tables once, so this instance reads them a second
		// time.
		var d = new GameDataService(); // the arrays are shared: a second read must not add up twice
		float[][] card = { d.GetBuyCardCoinProbability(), d.GetBuyCardFiveCoinProbability(), d.GetBuyCardDiamondProbability(), d.GetBuyCardFiveDiamondProbability() };
		for (int c = 0; c < 4; c++) {
			// Card type c is read from column c + 1 across 28 slots, and the last slot of each
			// column must reach exactly 100.
			Assert.Equal(RunningSums("buyCardProbability.txt", c + 1, 28), card[c]);
			Assert.Equal(100f, card[c][27]);
		}
		// The pet table has 20 slots, with coin draws in column 1 and diamond draws in column 2.
		Assert.Equal(RunningSums("buyPetProbability.txt", 1, 20), d.GetBuyPetCoinProbability());
		Assert.Equal(RunningSums("buyPetProbability.txt", 2, 20), d.GetBuyPetDiamondProbability());
		Assert.Equal(100f, d.GetBuyPetDiamondProbability()[19]);
	}

	[Fact]
	public void TablesCoverWhatPetsAndCardsReach()
	{
		var d = new GameDataService();
		var pets = new PetService();
		Assert.Equal(new[] { 0, 100, 101, 102, 103, 104 }, pets.GetAllPets().Select(p => p.id));
		foreach (var p in pets.GetAllPets()) {
			// Nothing is asserted here: the loop passes only if no lookup throws for any level up
			// to the quality's top level.
			for (int l = 1; l <= d.GetPetTopLevelForQuality(p.quality); l++) d.GetPetScoreMultiplier(p.quality, l);
			// Every pet except id 0 must have buy data.
			Assert.True(p.id == 0 || pets.GetBuyDataWithId(p.id) != null);
		}
		// Each star from 1 to 5 needs a multiplier row at its starting level.
		for (int s = 1; s <= 5; s++) d.GetCardScoreMultiplier(s, d.GetStartLevelForStar(s), 0);
		foreach (int id in new[] { 0, 1, 2, 3, 100, 101, 102, 103, 104 }) Assert.NotNull(d.GetPlayerUpgradeInfoByPlayerId(id));
	}

	[Fact]
	public void GameModeStartsInUiModeAndKeepsThePreviousOne()
	{
		var m = new GameModeService();
		// A new service reports UI mode and has already written GAME_MODE_KEY to PlayerPrefs.
		Assert.Equal(GameModeService.UI_MODE, m.GetCurrentGameMode());
		Assert.True(UnityEngine.PlayerPrefs.HasKey(GameModeService.GAME_MODE_KEY));
		m.SetCurrentGameMode(GameModeService.NORMAL_MODE);
		Assert.Equal(new[] { GameModeService.NORMAL_MODE, GameModeService.UI_MODE }, new[] { m.GetCurrentGameMode(), m.GetLastGameMode() });
		m.SetCurrentGameMode(GameModeService.CHALLANGE_MODE);
		Assert.Equal(new[] { GameModeService.CHALLANGE_MODE, GameModeService.NORMAL_MODE }, new[] { m.GetCurrentGameMode(), m.GetLastGameMode() });
		// Setting the same mode again makes the previous mode equal to the current one, so the
		// earlier NORMAL_MODE is lost.
		m.SetCurrentGameMode(GameModeService.CHALLANGE_MODE);
		Assert.Equal(GameModeService.CHALLANGE_MODE, m.GetLastGameMode());
	}
}

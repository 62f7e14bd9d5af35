/*
 * Loads six tab- or space-separated text tables from Unity Resources in the constructor and
 * answers game balance queries from them. The star, pet and tail tables become two-level
 * dictionaries keyed by their first two columns. Player upgrade rows become one object per player
 * id. The purchase tables become running-total probability arrays held in static fields, so every
 * instance shares them and rewrites their contents. Getters index these structures directly, so a
 * key missing from a table throws KeyNotFoundException unless the method checks first; several
 * methods return fixed values without reading any table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GameDataService : IGameDataService 
{
	private TextAsset expForNextCardLevelText;
	private TextAsset dataForPetQualityLevelText;
	private TextAsset dataForTailQualityLevelText;
	private TextAsset dataForBuyCardProbabilityText;
	private TextAsset dataForBuyPetProbabilityText;
	private TextAsset dataForPlayerUpgradeInfoText;
	
	/// <summary>
	/// Outer key is the row's first column (top star) and inner key is the card level from the
	/// second column; it is public, so code outside this class can read or replace it.
	/// </summary>
	public IDictionary<int, IDictionary<int, StarLevelData>> dataForStarLevel;
	private IDictionary<int, IDictionary<int, QualityLevelData>> dataForPetQualityLevel;
	private IDictionary<int, IDictionary<int, QualityLevelTailData>> dataForTailQualityLevel;
	private IDictionary<int, PlayerUpgradeInfo> dataForPlayerUpgradeLevel;
	
	/// <summary>
	/// Each loader reads its own asset and fills its own field, so none depends on another's
	/// result. If an asset is missing, Resources.Load returns null and the .text access that
	/// follows throws, which aborts construction.
	/// </summary>
	public GameDataService()
	{
		LoadGameData();
		LoadPetGameData();
		LoadTailGameData();
		LoadBuyCardProbabilityData();
		LoadBuyPetProbabilityData();
		LoadPlayerUpgradeData();
	}
	
	/// <summary>
	/// Running totals of the matching ...source arrays: entry i holds the sum of source entries 0
	/// to i. The loaders write into these arrays without replacing them, so a later instance
	/// overwrites values that earlier callers still hold.
	/// </summary>
	private static float[] buyCardCoinProbability = new float[28];
	private static float[] buyCardFiveCoinProbability = new float[28];
	private static float[] buyCardDiamondProbability = new float[28];
	private static float[] buyCardFiveDiamondProbability = new float[28];
	
	/// <summary>
	/// Raw per-row weights from the file; rows the file lacks stay 0, so the running totals level
	/// off at the file's total.
	/// </summary>
	private static float[] buyCardCoinProbabilitysource = new float[28];
	private static float[] buyCardFiveCoinProbabilitysource = new float[28];
	private static float[] buyCardDiamondProbabilitysource = new float[28];
	private static float[] buyCardFiveDiamondProbabilitysource = new float[28];
	private static float[] buyPetCoinProbability = new float[20];
	private static float[] buyPetDiamondProbability = new float[20];
	private static float[] buyPetCoinProbabilitysource = new float[20];
	private static float[] buyPetDiamondProbabilitysource = new float[20];
	

	/// <summary>
	/// Maps a star count to its level cap, and the two negative codes have caps of their own; any
	/// other value logs an error and returns -1.
	/// </summary>
	public int GetTopLevelForStar(int currentStar)
	{
		if(currentStar == 1) return 10;
		if(currentStar == 2) return 20;
		if(currentStar == 3) return 40;
		if(currentStar == 4) return 60;
		if(currentStar == 5) return 80;
		
		if(currentStar == -100) return 40;
		if(currentStar == -99) return 60;

		
		Debug.LogError("illegal topStar value " + currentStar);
		return -1;
	}
	
	/// <summary>
	/// Inputs 1 to 3 give 1, 4 gives 5 and 5 gives 10; unlike GetTopLevelForStar, the negative
	/// codes are rejected here with -1.
	/// </summary>
	public int GetStartLevelForStar(int topStar)
	{
		if(topStar == 1) return 1;
		if(topStar == 2) return 1;
		if(topStar == 3) return 1;
		if(topStar == 4) return 5;
		if(topStar == 5) return 10;
		
		Debug.LogError("illegal topStar value " + topStar);
		return -1;
	}

	public int GetStartStarForStar(int topStar)
	{
		if (topStar == 1) return 1;
		if (topStar == 2) return 1;
		if (topStar == 3) return 1;
		if (topStar == 4) return 1;
		if (topStar == 5) return 2;
		
		Debug.LogError("illegal topStar value " + topStar);
		return -1;
	}

	/// <summary>
	/// Returns the static array itself rather than a copy, so a caller that writes into it changes
	/// what every other caller sees.
	/// </summary>
	public float[] GetBuyCardCoinProbability()
	{
		return buyCardCoinProbability;
	}
	
	public float[] GetBuyCardFiveCoinProbability()
	{
		return buyCardFiveCoinProbability;
	}
	
	public float[] GetBuyCardDiamondProbability()
	{
		return buyCardDiamondProbability;
	}
	
	
	public float[] GetBuyCardFiveDiamondProbability()
	{
		return buyCardFiveDiamondProbability;
	}
	
	public float[] GetBuyPetCoinProbability()
	{
		return buyPetCoinProbability;
	}
	
	public float[] GetBuyPetDiamondProbability()
	{
		return buyPetDiamondProbability;
	}
	

	/// <summary>
	/// TryGetValue leaves info null for an unknown id, so this logs and returns null, and callers
	/// must check for null.
	/// </summary>
	public PlayerUpgradeInfo GetPlayerUpgradeInfoByPlayerId(int id)
	{
		PlayerUpgradeInfo info;
		this.dataForPlayerUpgradeLevel.TryGetValue (id, out info);
		if(info != null)
			return info;
		Debug.LogError("there is  no palyerUpgradeInfo");
		return null;
	}
	
	  /// <summary>
	  /// Skips the first line as a header and stops at the first blank line, so rows after a gap
	  /// are ignored. Row i lands at index i-1, and more than 20 data rows would overrun the fixed
	  /// arrays.
	  /// </summary>
	  private void LoadBuyPetProbabilityData()
	{
		dataForBuyPetProbabilityText = (TextAsset)Resources.Load("buyPetProbability");
		string[] data = dataForBuyPetProbabilityText.text.Split( '\n' );
		
		for( int i=1 ; i<data.Length; i++ )
		{	
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);
			
			buyPetCoinProbabilitysource[i-1] = float.Parse( cols[1] );
			buyPetDiamondProbabilitysource[i-1] = float.Parse( cols[2] );
			
		}
		
		// Source [0.5, 0.3, 0.2, 0, ...] becomes [0.5, 0.8, 1.0, 1.0, ...]; the last entry equals
		// the sum of all weights read.
		buyPetCoinProbability[0] = buyPetCoinProbabilitysource[0];
		for(int i = 1; i < buyPetCoinProbabilitysource.Length; i++){
			buyPetCoinProbability[i] = buyPetCoinProbability[i-1] + buyPetCoinProbabilitysource[i];
		}
		
		buyPetDiamondProbability[0] = buyPetDiamondProbabilitysource[0];
		for(int i = 1; i < buyPetDiamondProbabilitysource.Length; i++){
			buyPetDiamondProbability[i] = buyPetDiamondProbability[i-1] + buyPetDiamondProbabilitysource[i];
		}
	
	}
	 
	 /// <summary>
	 /// Same rules as the pet loader, but with four weight columns (1 to 4) and room for 28 data
	 /// rows.
	 /// </summary>
	 private void LoadBuyCardProbabilityData()
	{
		dataForBuyCardProbabilityText = (TextAsset)Resources.Load("buyCardProbability");
		string[] data = dataForBuyCardProbabilityText.text.Split( '\n' );
		
		for( int i=1 ; i<data.Length; i++ )
		{	
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);

			buyCardCoinProbabilitysource[i-1] = float.Parse( cols[1] );
			buyCardFiveCoinProbabilitysource[i-1] = float.Parse( cols[2] );
			buyCardDiamondProbabilitysource[i-1] = float.Parse( cols[3] );
			buyCardFiveDiamondProbabilitysource[i-1] = float.Parse( cols[4] );
			
		}
		buyCardCoinProbability[0] = buyCardCoinProbabilitysource[0];
		for(int i = 1; i < buyCardCoinProbabilitysource.Length; i++){
			buyCardCoinProbability[i] = buyCardCoinProbability[i-1] + buyCardCoinProbabilitysource[i];
		}

		buyCardFiveCoinProbability[0] = buyCardFiveCoinProbabilitysource[0];
		for(int i = 1; i < buyCardFiveCoinProbabilitysource.Length; i++){
			buyCardFiveCoinProbability[i] = buyCardFiveCoinProbability[i-1] + buyCardFiveCoinProbabilitysource[i];
		}
		
		buyCardDiamondProbability[0] = buyCardDiamondProbabilitysource[0];
		for(int i = 1; i < buyCardDiamondProbabilitysource.Length; i++){
			buyCardDiamondProbability[i] = buyCardDiamondProbability[i-1] + buyCardDiamondProbabilitysource[i];
		}
		
		buyCardFiveDiamondProbability[0] = buyCardFiveDiamondProbabilitysource[0];
		for(int i = 1; i < buyCardFiveDiamondProbabilitysource.Length; i++){
			buyCardFiveDiamondProbability[i] = buyCardFiveDiamondProbability[i-1] + buyCardFiveDiamondProbabilitysource[i];
		}
	}
	
	/// <summary>
	/// No header line is skipped here, so every line up to the first blank one must parse. A
	/// repeated (top level, tail level) pair logs an error and is skipped, so the first row wins.
	/// </summary>
	private void LoadTailGameData ()
	{

		dataForTailQualityLevel = new Dictionary<int, IDictionary<int, QualityLevelTailData>> ();
		
		dataForTailQualityLevelText = (TextAsset)Resources.Load("TailGameData");
		string[] data = dataForTailQualityLevelText.text.Split( '\n' );
		
		for( int i=0 ; i<data.Length; i++ )
		{
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);

			int topLevel = int.Parse( cols[0] );
			
			IDictionary<int, QualityLevelTailData> levelData = null;
			dataForTailQualityLevel.TryGetValue(topLevel, out levelData);
			
			if(levelData == null){
				levelData = new Dictionary<int, QualityLevelTailData> ();
				dataForTailQualityLevel[topLevel] = levelData;
			}
			
			int level = int.Parse (cols [1]);
			
			if (levelData.ContainsKey(level)) {
				Debug.LogError ("duplicated topLevel level data!!!");
				continue;
			}
			
			QualityLevelTailData tailData = new QualityLevelTailData();
			levelData [level] = tailData;
			
			tailData.upgradeCost = int.Parse (cols [2]);
			tailData.upgradeCostType = cols [3];
			tailData.tailScoreMultiplier = float.Parse (cols [4]);
		}
	}
	 
	
	
    /// <summary>
    /// Same parsing and duplicate handling as the tail loader, keyed by quality and then by pet
    /// level.
    /// </summary>
    private void LoadPetGameData()
	{
		
		dataForPetQualityLevel = new Dictionary<int, IDictionary<int, QualityLevelData>>();
		
		dataForPetQualityLevelText = (TextAsset)Resources.Load("PetGameData");
		string[] data = dataForPetQualityLevelText.text.Split( '\n' );
		
		for( int i=0 ; i<data.Length; i++ )
		{
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);

			int quality = int.Parse( cols[0] );
			
			IDictionary<int, QualityLevelData> levelData = null;
			dataForPetQualityLevel.TryGetValue(quality, out levelData);
			
			if(levelData == null){
				levelData = new Dictionary<int, QualityLevelData> ();
				dataForPetQualityLevel[quality] = levelData;
			}
			
			int level = int.Parse (cols [1]);
			
			if (levelData.ContainsKey(level)) {
				Debug.LogError ("duplicated quality level data!!!");
				continue;
			}
			
			QualityLevelData qualityData = new QualityLevelData();
			levelData [level] = qualityData;
			
			qualityData.upgradeCost = int.Parse (cols [2]);
			qualityData.upgradeCostType = cols [3];
			qualityData.petScoreMultiplier = float.Parse (cols [4]);
		}
	}

    /// <summary>
    /// Columns 3 to 6 fill required exp, score multiplier, feed exp and feed cost; column 2 is not
    /// read.
    /// </summary>
    private void LoadGameData()
	{
		
		dataForStarLevel = new Dictionary<int, IDictionary<int, StarLevelData>>();
		
		expForNextCardLevelText = (TextAsset)Resources.Load("gameDataTable");
		string[] data = expForNextCardLevelText.text.Split( '\n' );
		
		for( int i=0 ; i<data.Length; i++ )
		{
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);
			
			int topStar = int.Parse( cols[0] );
			
			IDictionary<int, StarLevelData> starLevelData = null;
			dataForStarLevel.TryGetValue(topStar, out starLevelData);
			
			if(starLevelData == null){
				starLevelData = new Dictionary<int, StarLevelData> ();
				dataForStarLevel[topStar] = starLevelData;
			}
			
			int level = int.Parse (cols [1]);
			
			if (starLevelData.ContainsKey(level)) {
				Debug.LogError ("duplicated star level data!!!");
				continue;
			}
			
			StarLevelData levelData = new StarLevelData();
			starLevelData [level] = levelData;

			levelData.requiredExp = int.Parse (cols [3]);
	 		levelData.scoreMultiplier = float.Parse (cols [4]);
			levelData.feedExp = int.Parse (cols [5]);
			levelData.feedCost = int.Parse (cols [6]);
		}
	}


    /// <summary>
    /// Each row needs at least 21 columns: id, name, five level groups of three, then four
    /// max-level values.
    /// </summary>
    private void LoadPlayerUpgradeData()
	{
		dataForPlayerUpgradeLevel = new Dictionary<int,PlayerUpgradeInfo>();
		dataForPlayerUpgradeInfoText = (TextAsset)Resources.Load("PlayerUpgradeData");
		string[] data = dataForPlayerUpgradeInfoText.text.Split( '\n' );
		for( int i=0 ; i<data.Length; i++ )
		{
			if( data[i].Trim().Length == 0 ) break;
			string[] cols = data[i].Split( new char[]{'\t', ' '} );
			
			cols = DeleteStringBlank.DeleteBlank(cols);
			var playerInfo = new PlayerUpgradeInfo();
			var id = int.Parse( cols[0] );
			playerInfo.playerId = id;
			
			playerInfo.playerName = cols[1];
			
			var levelInfoList = new List<PlayerLevelInfo>();
			// Group j uses columns 3j+2 to 3j+4; for j = 4 that is columns 14 to 16, just before
			// the max-level fields at 17.
			for(int j=0; j<5; j++)
			{
				PlayerLevelInfo levelInfo = new PlayerLevelInfo();
				levelInfo.levelCost = int.Parse(cols[j*3+2]);
				levelInfo.levelType = int.Parse(cols[j*3+3]);
				levelInfo.levelAddtion = float.Parse(cols[j*3+4]);
				levelInfoList.Add(levelInfo);
			}
			playerInfo.levelInfoList = levelInfoList;
			playerInfo.maxLevelCost = int.Parse(cols[17]);
			playerInfo.maxLevelType = int.Parse(cols[18]);
			playerInfo.maxLevelSkillId = cols[19];
			playerInfo.maxLevel = int.Parse(cols[20]);

			// Add throws ArgumentException on a repeated id and aborts the rest of the load,
			// whereas the nested loaders log the duplicate and skip it.
			dataForPlayerUpgradeLevel.Add(id, playerInfo);
		}
	}
	
	

	
	/// <summary>
	/// Reads requiredExp from the row for cardLevel + 1; for example, topStar 3 and cardLevel 10
	/// read row (3, 11). Returns -1 when no next row exists, and an unknown positive topStar
	/// throws.
	/// </summary>
	public int GetExpForNextCardLevel (int topStar, int cardLevel)
	{
	
		if(topStar == -100) return 0;
		if(topStar == -99) return 0;
		
		if(dataForStarLevel[topStar].ContainsKey(cardLevel + 1)){
			return dataForStarLevel[topStar][cardLevel + 1].requiredExp;
		}
		
		return -1;
	}

	public float GetCardLevelSkillDelta (int cardLevel, int skillId)
	{
		return 1f;
	}
	
	/// <summary>
	/// Unlike the exp query, this reads the row for cardLevel itself, and the negative codes return
	/// fixed values.
	/// </summary>
	public int GetExpOfFeedCard (int topStar, int cardLevel)
	{
		if(topStar == -100) return 40000;
		if(topStar == -99) return 90000;
		
		return dataForStarLevel[topStar][cardLevel].feedExp;
	}

	public float GetCardSkillValue (int cardLevel, int star, int characterId, int skillId)
	{
		return 1f;
	}

	/// <summary>
	/// Character ids 11 and 12 score 0 without any lookup.
	/// </summary>
	public virtual float GetCardScoreMultiplier(int topstar, int level, int characterId)
	{
		if(characterId == 11 || characterId == 12)
		{ 
			return 0; 
		}
		
		return dataForStarLevel[topstar][level].scoreMultiplier;
	}


	public int GetCostOfFeedCard (int topStar, int cardLevel)
	{
		
		if(topStar == -100) return 100;
		if(topStar == -99) return 200;

		
		return dataForStarLevel[topStar][cardLevel].feedCost;
	}

	public float GetCardSkillTopValueMax (int skillId)
	{
		
		return 10f;
	}
	

	/// <summary>
	/// The integer sum is divided by 10f, so skillId 2 at tailLevel 3 gives 6 / 10 = 0.6; tailId is
	/// ignored.
	/// </summary>
	public float GetTailSkillValue (int tailId, int tailLevel, int skillId)
	{
		return ((skillId + 1 + tailLevel)/10f);
	}

	public float GetTailSkillTopValue (int tailId, int skillId)
	{
		return 5f;
	}

	public float GetTailSkillTopValueMax (int skillId)
	{
		return 10f;
	}

	/// <summary>
	/// Reads the row for tailLevel itself, whereas the pet cost queries read level + 1.
	/// </summary>
	public int GetCostForNextTailLevel (int topLevel, int tailLevel)
	{
		return dataForTailQualityLevel [topLevel] [tailLevel].upgradeCost;
	}

	public string GetCostTypeForNextTailLevel (int topLevel, int tailLevel)
	{
		return dataForTailQualityLevel [topLevel] [tailLevel].upgradeCostType;
	}

	public float GetTailScoreMultiplyValue(int topLevel, int tailLevel)
	{
		return dataForTailQualityLevel [topLevel] [tailLevel].tailScoreMultiplier;
	}



	public float GetTailLevelSkillDelta (int tailId, int tailLevel, int skillId)
	{
		return 1f;
	}

	/// <summary>
	/// Qualities 1 to 4 cap at 15, 20, 25 and 30; any other value logs an error and returns 4.
	/// </summary>
	public int GetPetTopLevelForQuality (int currentQuality)
	{
		if(currentQuality == 1) return 15;
		if(currentQuality == 2) return 20;
		if(currentQuality == 3) return 25;
		if(currentQuality == 4) return 30;
		
		Debug.LogError("illegal topStar value " + currentQuality);
		return 4;
	}

	public float GetPetScoreMultiplier (int quality, int level)
	{
		return dataForPetQualityLevel [quality] [level].petScoreMultiplier;
	}

	/// <summary>
	/// The cost of going from level to level + 1 is stored on the destination row, so calling this
	/// at the highest level throws KeyNotFoundException.
	/// </summary>
	public int GetCostOfUpgradePet (int quality, int level)
	{
		return dataForPetQualityLevel [quality] [level + 1].upgradeCost;
	}

	public string GetCostTypeOfUpgradePet (int quality, int level)
	{
		return dataForPetQualityLevel [quality] [level + 1].upgradeCostType;
	}

	public int GetSkillCount ()
	{
		return 1;
	}

	public string GetSkillName (int skillId)
	{
		return "No Name";
	}
}

using UnityEngine;

/// <summary>
/// Lookup of game balance values from star, level, quality and skill ids.
/// </summary>
public interface IGameDataService {


    /// <summary>
    /// Gets the top level for star.
    /// </summary>
    /// <returns>The top level for star.</returns>
    /// <param name="currentStar">Current star.</param>
    int GetTopLevelForStar(int currentStar);

    /// <summary>
    /// Gets the start level for star.
    /// </summary>
    /// <returns>The start level for star.</returns>
    /// <param name="topStar">Top star.</param>
    int GetStartLevelForStar(int topStar);
    /// <summary>
    /// Gets the start star for star.
    /// </summary>
    /// <returns>The start star for star.</returns>
    /// <param name="topStar">Top star.</param>
    int GetStartStarForStar(int topStar);

    /// <summary>
    /// Takes the top star and the card level, and returns the experience a fed card gives.
    /// </summary>
    int GetExpOfFeedCard(int topStar, int cardLevel);

    /// <summary>
    /// Gets the card score multiplier depend on characterId, star and level
    /// </summary>
    /// <returns>The card score multiplier.</returns>
    /// <param name="topstar">Top star.</param>
    /// <param name="level">Level.</param>
    /// <param name="characterId">Character identifier.</param>
    float GetCardScoreMultiplier(int topstar, int level, int characterId);

    /// <summary>
    /// Takes the same top star and card level arguments as GetExpOfFeedCard.
    /// </summary>
    int GetExpForNextCardLevel(int topStar, int cardLevel);
    /// <summary>
    /// 获取升级卡片的消耗
    /// </summary>
    /// <returns>The cost of feed card.</returns>
    /// <param name="topStar">Top star.</param>
    /// <param name="cardLevel">Card level.</param>
    int GetCostOfFeedCard(int topStar, int cardLevel);

    /// <summary>
    /// Argument order is level first, then star, unlike the star-first lookups above.
    /// </summary>
    float GetCardSkillValue(int cardLevel, int star, int characterId, int skillId);

    /// <summary>
    /// 获取式神技能最大值
    /// </summary>
    /// <returns>The card skill top value.</returns>
    /// <param name="skillId">Skill identifier.</param>
    float GetCardSkillTopValueMax(int skillId);

    /// <summary>
    /// Gets the buy card coin probability.
    /// </summary>
    /// <returns>The buy card coin probability.</returns>
    float[] GetBuyCardCoinProbability();

    /// <summary>
    /// Gets the buy card five coin probability.
    /// </summary>
    /// <returns>The buy card five coin probability.</returns>
    float[] GetBuyCardFiveCoinProbability();

    /// <summary>
    /// Gets the buy card diamond probability.
    /// </summary>
    /// <returns>The buy card diamond probability.</returns>
    float[] GetBuyCardDiamondProbability();

    /// <summary>
    /// Gets the buy card five diamond probability.
    /// </summary>
    /// <returns>The buy card five diamond probability.</returns>
    float[] GetBuyCardFiveDiamondProbability();

    /// <summary>
    /// Gets the play upgrade info.
    /// </summary>
    /// <returns>The play upgrade info.</returns>
    /// <param name="id">Identifier.</param>
    PlayerUpgradeInfo GetPlayerUpgradeInfoByPlayerId(int id);

    /// <summary>
    /// Tail values are keyed by tail id and level, while top values are keyed by tail id alone.
    /// </summary>
    float GetTailSkillValue(int tailId, int tailLevel, int skillId);

    float GetTailSkillTopValue(int tailId, int skillId);

    float GetTailSkillTopValueMax(int skillId);

    /// <summary>
    /// Gets the tail score multiply value.
    /// </summary>
    /// <returns>The tail score multiply value.</returns>
    /// <param name="topLevel">Top level.</param>
    /// <param name="tailLevel">Tail level.</param>
    float GetTailScoreMultiplyValue(int topLevel, int tailLevel);

    /// <summary>
    /// Gets the cost for next tail level.
    /// </summary>
    /// <returns>The cost for next tail level.</returns>
    /// <param name="tailLevel">Tail level.</param>
    int GetCostForNextTailLevel(int topLevel, int tailLevel);

    /// <summary>
    /// Gets the cost type for next tail level.
    /// </summary>
    /// <returns>The cost type for next tail level.</returns>
    /// <param name="tailLevel">Tail level.</param>
    string GetCostTypeForNextTailLevel(int topLevel, int tailLevel);

    /// <summary>
    /// Gets the pet score multiplier.
    /// </summary>
    /// <returns>The pet score multiplier.</returns>
    /// <param name="quality">Quality.</param>
    /// <param name="level">Level.</param>
    float GetPetScoreMultiplier(int quality, int level);
    /// <summary>
    /// Gets the pet top level for quality.
    /// </summary>
    /// <returns>The pet top level for quality.</returns>
    /// <param name="currentQuality">Current quality.</param>
    int GetPetTopLevelForQuality(int currentQuality);

    /// <summary>
    /// Gets the cost of upgrade pet.
    /// </summary>
    /// <returns>The cost of upgrade pet.</returns>
    /// <param name="quality">Quality.</param>
    /// <param name="level">Level.</param>
    int GetCostOfUpgradePet(int quality, int level);

    /// <summary>
    /// Gets the cost type of upgrade pet.
    /// </summary>
    /// <returns>The cost type of upgrade pet.</returns>
    /// <param name="quality">Quality.</param>
    /// <param name="level">Level.</param>
    string GetCostTypeOfUpgradePet(int quality, int level);
    /// <summary>
    /// Gets the buy pet coin probability.
    /// </summary>
    /// <returns>The buy pet coin probability.</returns>
    float[] GetBuyPetCoinProbability();
    /// <summary>
    /// Gets the buy pet diamond probability.
    /// </summary>
    /// <returns>The buy pet diamond probability.</returns>
    float[] GetBuyPetDiamondProbability();

    /// <summary>
    /// Count of skills, pairing with GetSkillName for per-id lookups.
    /// </summary>
    int GetSkillCount();

    string GetSkillName(int skillId);
}

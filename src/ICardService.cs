using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Card collection contract; cards are addressed by card id, while some members take a character id
/// instead.
/// </summary>
public interface ICardService
{

    /// <summary>
    /// Removes a whole batch; RemoveSingleCard removes one by id.
    /// </summary>
    void RemoveCards(IList<Card> removeCardsList);

    void RemoveSingleCard(int cardID);

    Card GetCard(int cardId);

    int GetSelecTedDeafultCardID();

    void SetSelecTedDeafultCardID(int id);

    IList<Card> GetAllCards();

    /// <summary>
    /// Returns a list, so a single purchase can yield cardCount cards.
    /// </summary>
    IList<Card> BuyCardSet(bool highQuality, int cardCount);

    /// <summary>
    /// Takes both the card to advance and the card consumed for it; CanUsedForStageUp checks the
    /// same pair.
    /// </summary>
    bool GoToNextStage(int cardId, int feedCardId);

    bool CanGoToNextStage(int cardId);

    bool IsMaxLevelForCurrenStar(int cardId);

    /// <summary>
    /// The fed cards and the target are separate arguments; the target id is given last.
    /// </summary>
    void FeedCards(IList<Card> feedCards, int cardId);

    void SetCardExp(int cardId, int exp);

    bool CanGoToNextLevel(int cardId);

    void SetDefaultCard(int cardId);

    Card GetDefaultCard();

    bool CanUsedForStageUp(int cardId, int feedCardId);

    /// <summary>
    /// Takes a character id, not a card id.
    /// </summary>
    bool GetCardIsPossess(int characterId);

    int GetNextCardID();

    /// <summary>
    /// Returns an int, which callers can use as the new card's id.
    /// </summary>
    int CreateTargetCard(int charactorID, int level, int star);

    /// <summary>
    /// save the card list to DB when the app quit 
    /// </summary>
    void RefreshCards();

    /// <summary>
    /// Gets the evolution cards by card id.
    /// </summary>
    /// <returns>The evolution card ids.</returns>
    /// <param name="card">Card.</param>
    /// <param name="isInLineup">If set to <c>true</c> is in lineup.</param>
    IList<int> GetEvolutionCardIds(Card card, bool isInLineup);

    /// <summary>
    /// Gets the feed cards exp sum.
    /// </summary>
    /// <returns>The feed cards exp sum.</returns>
    /// <param name="feedCards">Feed cards.</param>
    int GetFeedCardsExpSum(IList<Card> feedCards);

    /// <summary>
    /// Gets the upgrade level.
    /// </summary>
    /// <returns>The upgrade level.</returns>
    /// <param name="cardId">Card identifier.</param>
    /// <param name="feedCards">Feed cards.</param>
    int GetUpgradeLevelPreview(int cardId, IList<Card> feedCards);

    /// <summary>
    /// Takes a character id, so all cards of that character are considered.
    /// </summary>
    int GetLargestCharacterLevel(int characterId);

    int GetLargestCardStar();

    /// <summary>
    /// 通过卡片id获取 式神技能
    /// </summary>
    /// <returns>The character skills with card identifier.</returns>
    /// <param name="cardrId">Cardr identifier.</param>
    string[] GetCharacterSkillsWithCardId(int cardrId);

    /// <summary>
    /// 通过卡片id获取式神名称
    /// </summary>
    /// <returns>当前式神名称</returns>
    /// <param name="characterId">Current character identifier.</param>
    string[] GetCharacterCharcterIdWithCardId(int characterId);

    void ResetCardID();

    /// <summary>
    /// 玩家等级提升，保存在playerprefab
    /// </summary>
    void PlayerUpgradeLevel(int characterId);

    void PlayerUpgradeMaxLevel(int characterId);

    void SetFirstRun();
}

using System.Collections.Generic;

public class CardService : ICardService
{
    public void RemoveCards(IList<Card> removeCardsList) { throw new System.NotImplementedException(); }
    public void RemoveSingleCard(int cardID) { throw new System.NotImplementedException(); }
    public Card GetCard(int cardId) { throw new System.NotImplementedException(); }
    public int GetSelecTedDeafultCardID() { throw new System.NotImplementedException(); }
    public void SetSelecTedDeafultCardID(int id) { throw new System.NotImplementedException(); }
    public IList<Card> GetAllCards() { throw new System.NotImplementedException(); }
    public IList<Card> BuyCardSet(bool highQuality, int cardCount) { throw new System.NotImplementedException(); }
    public bool GoToNextStage(int cardId, int feedCardId) { throw new System.NotImplementedException(); }
    public bool CanGoToNextStage(int cardId) { throw new System.NotImplementedException(); }
    public bool IsMaxLevelForCurrenStar(int cardId) { throw new System.NotImplementedException(); }
    public void FeedCards(IList<Card> feedCards, int cardId) { throw new System.NotImplementedException(); }
    public void SetCardExp(int cardId, int exp) { throw new System.NotImplementedException(); }
    public bool CanGoToNextLevel(int cardId) { throw new System.NotImplementedException(); }
    public void SetDefaultCard(int cardId) { throw new System.NotImplementedException(); }
    public Card GetDefaultCard() { throw new System.NotImplementedException(); }
    public bool CanUsedForStageUp(int cardId, int feedCardId) { throw new System.NotImplementedException(); }
    public bool GetCardIsPossess(int characterId) { throw new System.NotImplementedException(); }
    public int GetNextCardID() { throw new System.NotImplementedException(); }
    public int CreateTargetCard(int charactorID, int level, int star) { throw new System.NotImplementedException(); }
    public void RefreshCards() { throw new System.NotImplementedException(); }
    public IList<int> GetEvolutionCardIds(Card card, bool isInLineup) { throw new System.NotImplementedException(); }
    public int GetFeedCardsExpSum(IList<Card> feedCards) { throw new System.NotImplementedException(); }
    public int GetUpgradeLevelPreview(int cardId, IList<Card> feedCards) { throw new System.NotImplementedException(); }
    public int GetLargestCharacterLevel(int characterId) { throw new System.NotImplementedException(); }
    public int GetLargestCardStar() { throw new System.NotImplementedException(); }
    public string[] GetCharacterSkillsWithCardId(int cardrId) { throw new System.NotImplementedException(); }
    public string[] GetCharacterCharcterIdWithCardId(int characterId) { throw new System.NotImplementedException(); }
    public void ResetCardID() { throw new System.NotImplementedException(); }
    public void PlayerUpgradeLevel(int characterId) { throw new System.NotImplementedException(); }
    public void PlayerUpgradeMaxLevel(int characterId) { throw new System.NotImplementedException(); }
    public void SetFirstRun() { throw new System.NotImplementedException(); }
}

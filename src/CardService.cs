using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Cards kept in prefs as one JSON array whose positions are the card ids (a removed card leaves
/// null). A new install starts with the StartCards list: card 0 leads the lineup, and cards 2 and 3
/// are the characters UnlockPlayer puts in the lineup once they are bought. GetCard hands out the
/// held objects, so a level raised here shows on them at once.
/// </summary>
public class CardService : ICardService
{
    public static string CARDS_KEY = "CARDS_KEY";
    public static string NEXT_CARD_ID_KEY = "NEXT_CARD_ID_KEY";
    public static string PLAYER_LEVEL_KEY = "PLAYER_LEVEL_KEY";

    private List<Card> cards = JsonMapper.ToObject<List<Card>>(PlayerPrefs.HasKey(CARDS_KEY) ? PlayerPrefs.GetString(CARDS_KEY) : ((TextAsset)Resources.Load("StartCards")).text);

    private void SaveCards() { PlayerPrefs.SetString(CARDS_KEY, JsonMapper.ToJson(cards), true); }

    public void RemoveCards(IList<Card> removeCardsList)
    {
        foreach (Card card in new List<Card>(removeCardsList)) cards[cards.IndexOf(card)] = null;
        SaveCards();
    }

    public void RemoveSingleCard(int cardID)
    {
        if (cardID < cards.Count) cards[cardID] = null;
        SaveCards();
    }

    /// <summary>Null for an id that holds no card.</summary>
    public Card GetCard(int cardId) { return cardId >= 0 && cardId < cards.Count ? cards[cardId] : null; }

    /// <summary>The card leading the lineup.</summary>
    public int GetSelecTedDeafultCardID() { return ServiceFactory.SharedFactory.GetLineUpService().GetLineUp()[0]; }
    public void SetSelecTedDeafultCardID(int id) { throw new System.NotImplementedException(); }
    public IList<Card> GetAllCards() { return cards.FindAll(c => c != null); }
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

    /// <summary>
    /// The new card takes the next id (after the highest id held, until ResetCardID starts them at 0
    /// again) and the star as its topStar.
    /// </summary>
    public int CreateTargetCard(int charactorID, int level, int star)
    {
        int id = PlayerPrefs.HasKey(NEXT_CARD_ID_KEY) ? PlayerPrefs.GetInt(NEXT_CARD_ID_KEY) : cards.Count;
        while (cards.Count <= id) cards.Add(null);
        cards[id] = new Card { characterId = charactorID, level = level, topStar = star };
        PlayerPrefs.SetInt(NEXT_CARD_ID_KEY, id + 1, true);
        SaveCards();
        return id;
    }
    public void RefreshCards() { throw new System.NotImplementedException(); }
    public IList<int> GetEvolutionCardIds(Card card, bool isInLineup) { throw new System.NotImplementedException(); }
    public int GetFeedCardsExpSum(IList<Card> feedCards) { throw new System.NotImplementedException(); }
    public int GetUpgradeLevelPreview(int cardId, IList<Card> feedCards) { throw new System.NotImplementedException(); }
    public int GetLargestCharacterLevel(int characterId) { throw new System.NotImplementedException(); }
    public int GetLargestCardStar() { throw new System.NotImplementedException(); }
    public string[] GetCharacterSkillsWithCardId(int cardrId) { throw new System.NotImplementedException(); }
    public string[] GetCharacterCharcterIdWithCardId(int characterId) { throw new System.NotImplementedException(); }
    public void ResetCardID() { PlayerPrefs.SetInt(NEXT_CARD_ID_KEY, 0, true); }

    /// <summary>One level up from the highest of the character's levels, up to its max level.</summary>
    public void PlayerUpgradeLevel(int characterId) { SetPlayerLevel(characterId, false); }

    public void PlayerUpgradeMaxLevel(int characterId) { SetPlayerLevel(characterId, true); }

    /// <summary>
    /// The character's level is kept in prefs and copied onto every card of that character.
    /// </summary>
    private void SetPlayerLevel(int characterId, bool toMax)
    {
        int maxLevel = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(characterId).maxLevel;
        int level = PlayerPrefs.GetInt(PLAYER_LEVEL_KEY + characterId);
        foreach (Card card in GetAllCards()) if (card.characterId == characterId) level = Math.Max(level, card.level);
        level = toMax ? maxLevel : Math.Min(level + 1, maxLevel);
        PlayerPrefs.SetInt(PLAYER_LEVEL_KEY + characterId, level, true);
        foreach (Card card in GetAllCards()) if (card.characterId == characterId) card.level = level;
        SaveCards();
    }

    public void SetFirstRun() { throw new System.NotImplementedException(); }
}

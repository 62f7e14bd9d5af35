using LitJson;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Four lineup slots of card ids (-1 = empty) kept in prefs as JSON; a new install has card 0 in
/// slot 0. Slot locks are kept per slot.
/// </summary>
public class LineUpService : ILineUpService
{
    private static string LINEUP_KEY = "LINEUP_KEY";
    private static string SLOT_UNLOCK_KEY = "SLOT_UNLOCK_KEY";

    public int[] GetLineUp() { return JsonMapper.ToObject<int[]>(PlayerPrefs.HasKey(LINEUP_KEY) ? PlayerPrefs.GetString(LINEUP_KEY) : "[0,-1,-1,-1]"); }
    public int[] GetContinuousLineUp() { throw new System.NotImplementedException(); }
    public void AddToLineup(int cardId) { throw new System.NotImplementedException(); }
    public void RemoveFromLineup(int cardId) { throw new System.NotImplementedException(); }
    public bool isInLineup(int cardId) { throw new System.NotImplementedException(); }
    public int GetCardLineupIndex(int cardId) { throw new System.NotImplementedException(); }

    public void ChangeToLineup(int slotId, int cardId)
    {
        int[] lineup = GetLineUp();
        lineup[slotId] = cardId;
        PlayerPrefs.SetString(LINEUP_KEY, JsonMapper.ToJson(lineup), true);
    }

    public int GetTeamNumber() { throw new System.NotImplementedException(); }

    /// <summary>Sum of the lineup cards' score multipliers.</summary>
    public float GetTeamScoreMultiplier()
    {
        float sum = 0;
        foreach (int cardId in GetLineUp()) {
            if (cardId == -1) continue;
            Card card = ServiceFactory.SharedFactory.GetCardService().GetCard(cardId);
            sum += ServiceFactory.SharedFactory.GetGameDataService().GetCardScoreMultiplier(card.topStar, card.level, card.characterId);
        }
        return sum;
    }

    public bool GetSlotStatusIsUnLock(int slotIdx) { throw new System.NotImplementedException(); }
    public void SetSlotStatusToUnLock(int slotIdx) { throw new System.NotImplementedException(); }
    public void SetSlotStatusToLock(int slotIdx) { PlayerPrefs.SetBool(SLOT_UNLOCK_KEY + slotIdx, false, true); }
    public void SetTeamLineup(int one, int tow, int three, int four = -1) { PlayerPrefs.SetString(LINEUP_KEY, JsonMapper.ToJson(new int[] { one, tow, three, four }), true); }

    /// <summary>The character of the card in slot 0, or -1 when that slot is empty.</summary>
    public int GetLineUpFirstPostionCharacterId()
    {
        Card card = ServiceFactory.SharedFactory.GetCardService().GetCard(GetLineUp()[0]);
        return card == null ? -1 : card.characterId;
    }
}

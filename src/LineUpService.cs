public class LineUpService : ILineUpService
{
    public int[] GetLineUp() { throw new System.NotImplementedException(); }
    public int[] GetContinuousLineUp() { throw new System.NotImplementedException(); }
    public void AddToLineup(int cardId) { throw new System.NotImplementedException(); }
    public void RemoveFromLineup(int cardId) { throw new System.NotImplementedException(); }
    public bool isInLineup(int cardId) { throw new System.NotImplementedException(); }
    public int GetCardLineupIndex(int cardId) { throw new System.NotImplementedException(); }
    public void ChangeToLineup(int slotId, int cardId) { throw new System.NotImplementedException(); }
    public int GetTeamNumber() { throw new System.NotImplementedException(); }
    public float GetTeamScoreMultiplier() { throw new System.NotImplementedException(); }
    public bool GetSlotStatusIsUnLock(int slotIdx) { throw new System.NotImplementedException(); }
    public void SetSlotStatusToUnLock(int slotIdx) { throw new System.NotImplementedException(); }
    public void SetSlotStatusToLock(int slotIdx) { throw new System.NotImplementedException(); }
    public void SetTeamLineup(int one, int tow, int three, int four = -1) { throw new System.NotImplementedException(); }
    public int GetLineUpFirstPostionCharacterId() { throw new System.NotImplementedException(); }
}

using System.Collections.Generic;

public class SkillService : ISkillService
{
    public void SetAllGameSkillList() { throw new System.NotImplementedException(); }
    public void FireSkill(Skill skill) { throw new System.NotImplementedException(); }
    public void GetAllSkillList() { throw new System.NotImplementedException(); }
    public void GetAllBuffList() { throw new System.NotImplementedException(); }
    public void ClearSkillList() { throw new System.NotImplementedException(); }
    public void AddSeerSkill(string skillNum) { throw new System.NotImplementedException(); }
    public void FireSkillWithTaskID(int taskid) { throw new System.NotImplementedException(); }
    public PostGameBonusData GetPostGameMultiplierDelta() { throw new System.NotImplementedException(); }
    public List<UIScroreAddData> GetPreGameScoreMultiplierDelta() { throw new System.NotImplementedException(); }
    public float GetPermanantSkillsUp(TOOL_TYPE type) { throw new System.NotImplementedException(); }
    public float GetFligthStatusEnergyBottleExtraUp() { throw new System.NotImplementedException(); }
    public float GetFligthStatusEnergyConsumptionDown() { throw new System.NotImplementedException(); }
    public float GetFligthStatusCoinGetAddPercent() { throw new System.NotImplementedException(); }
    public float GetDoubleCoinExtraPercent() { throw new System.NotImplementedException(); }
    public float GetEnlargeCoinExtraIncrease() { throw new System.NotImplementedException(); }
    public bool GetIfcanDierushFromMyserious() { throw new System.NotImplementedException(); }
    public string GetTailSkillsDescription(int currentTailID) { throw new System.NotImplementedException(); }
    public string GetNowPetSkillsDes(int currentPetID) { throw new System.NotImplementedException(); }
    public string GetNowClicleCardSkillsDes(int currentCardID) { throw new System.NotImplementedException(); }
    public string GetNowClicleCardSkillsDesInTujian(int currentCharcterID) { throw new System.NotImplementedException(); }
    public string GetSkillDesWithSkillNumber(string skillnum) { throw new System.NotImplementedException(); }
    public string[] GetNowClicleCardSkillsDess(int cardID) { throw new System.NotImplementedException(); }
}

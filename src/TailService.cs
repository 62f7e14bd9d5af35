using System.Collections.Generic;

public class TailService : ITailService
{
    public IList<Tail> GetAllTails() { throw new System.NotImplementedException(); }
    public bool HasSkill(int tailId, int skillId) { throw new System.NotImplementedException(); }
    public Tail GetUsedTail() { throw new System.NotImplementedException(); }
    public void BuyTail(int tailId) { throw new System.NotImplementedException(); }
    public void GiveTail(int tailId) { throw new System.NotImplementedException(); }
    public void UseTail(int tailId) { throw new System.NotImplementedException(); }
    public void UpgradeTail(int tailId) { throw new System.NotImplementedException(); }
    public Tail GetTail(int tailId) { throw new System.NotImplementedException(); }
    public string[] GetNowUsedTailSkills() { throw new System.NotImplementedException(); }
    public string[] GetNowClicleTailSkillsWithID(int id) { throw new System.NotImplementedException(); }
}

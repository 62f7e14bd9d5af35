using System.Collections.Generic;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Tails from TailData (id, name, image, topLevel, start level, skill id; 0 = no skill). A tail's
/// level is kept in prefs; level 0 means not owned.
/// </summary>
public class TailService : ITailService
{
    public static string TAIL_LEVEL_KEY = "TAIL_LEVEL_KEY";
    public static string USED_TAIL_ID_KEY = "USED_TAIL_ID_KEY";

    private Dictionary<int, Tail> tails = new Dictionary<int, Tail>();
    private Dictionary<int, string> skills = new Dictionary<int, string>();

    public TailService()
    {
        string[] lines = ((TextAsset)Resources.Load("TailData")).text.Split('\n');
        for (int i = 1; i < lines.Length; i++) {
            string[] cols = lines[i].Trim().Split('\t');
            if (cols.Length < 6) continue;
            int id = int.Parse(cols[0]);
            tails[id] = new Tail { name = cols[1], image = cols[2], topLevel = int.Parse(cols[3]) };
            tails[id].level = PlayerPrefs.HasKey(TAIL_LEVEL_KEY + id) ? PlayerPrefs.GetInt(TAIL_LEVEL_KEY + id) : int.Parse(cols[4]);
            skills[id] = cols[5];
        }
    }

    public IList<Tail> GetAllTails() { throw new System.NotImplementedException(); }
    public bool HasSkill(int tailId, int skillId) { throw new System.NotImplementedException(); }

    /// <summary>Null while no tail is in use.</summary>
    public Tail GetUsedTail() { return PlayerPrefs.HasKey(USED_TAIL_ID_KEY) ? GetTail(PlayerPrefs.GetInt(USED_TAIL_ID_KEY)) : null; }
    public void BuyTail(int tailId) { throw new System.NotImplementedException(); }

    /// <summary>A tail not owned becomes owned at level 1; an owned one goes up a level, up to its topLevel.</summary>
    public void GiveTail(int tailId)
    {
        Tail tail = tails[tailId];
        if (tail.level < tail.topLevel) tail.level++;
        PlayerPrefs.SetInt(TAIL_LEVEL_KEY + tailId, tail.level, true);
    }

    public void UseTail(int tailId) { throw new System.NotImplementedException(); }
    public void UpgradeTail(int tailId) { throw new System.NotImplementedException(); }
    public Tail GetTail(int tailId) { return tails[tailId]; }

    /// <summary>The skill ids of the tail in use; null while none is used.</summary>
    public string[] GetNowUsedTailSkills()
    {
        if (!PlayerPrefs.HasKey(USED_TAIL_ID_KEY)) return null;
        string skill = skills[PlayerPrefs.GetInt(USED_TAIL_ID_KEY)];
        return skill == "0" ? new string[0] : new string[] { skill };
    }
    public string[] GetNowClicleTailSkillsWithID(int id) { throw new System.NotImplementedException(); }
}

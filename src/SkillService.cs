/*
 * Turns the SkillData table into the bonuses a run gets. The constructor loads the table once;
 * GameSkills gathers the ids of the skills in force from the pet, tail, lineup and stored box
 * skills and maps them to rows; Sum and the score getter then read each row's kind and value
 * columns. SetAllGameSkillList has to run while the box is still active, or the box skills stay
 * whatever was stored last.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Skills from SkillData (id, kind, value, description). The game's skills are those of the pet in
/// use (PetData's skills), the tail in use and each lineup card at its max level (its
/// maxLevelSkillId), read as they are now, plus the mystery box's: SetAllGameSkillList keeps the
/// active box's skills for the next run, since the box is spent as the run starts. The getters sum
/// their values by kind.
/// </summary>
public class SkillService : ISkillService
{
    /// <summary>
    /// Rows keyed by skill id (column 0); each keeps all its columns, so [1] is the kind, [2] the
    /// value and [3] the description. A repeated id keeps its last row.
    /// </summary>
    private Dictionary<string, string[]> table = new Dictionary<string, string[]>();
    /// <summary>
    /// Empty at first, so before SetAllGameSkillList runs no box skills are counted.
    /// </summary>
    private string[] boxSkills = new string[0];

    public SkillService()
    {
        // Row 0 is a header and is skipped; trimming drops a trailing '\r', and rows with fewer
        // than four tab-separated columns, such as a blank last line, are ignored.
        string[] lines = ((TextAsset)Resources.Load("SkillData")).text.Split('\n');
        for (int i = 1; i < lines.Length; i++) {
            string[] cols = lines[i].Trim().Split('\t');
            if (cols.Length >= 4) table[cols[0]] = cols;
        }
    }

    public void SetAllGameSkillList()
    {
        boxSkills = ServiceFactory.SharedFactory.GetToolService().GetNowActiveMyseriousBoxSkill();
    }

    private List<string[]> GameSkills()
    {
        List<string> ids = new List<string>();
        ServiceFactory factory = ServiceFactory.SharedFactory;
        // A service that returns null adds no skills.
        ids.AddRange(factory.GetPetDataService().GetNowUsedPetSkills() ?? new string[0]);
        ids.AddRange(factory.GetTailService().GetNowUsedTailSkills() ?? new string[0]);
        foreach (int cardId in factory.GetLineUpService().GetLineUp()) {
            Card card = factory.GetCardService().GetCard(cardId);
            if (card == null) continue;
            PlayerUpgradeInfo info = factory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(card.characterId);
            // A card at or above maxLevel adds its one max-level skill: with maxLevel 5, level 5
            // adds it and level 4 does not. Cards the card service cannot find are skipped.
            if (card.level >= info.maxLevel) ids.Add(info.maxLevelSkillId);
        }
        ids.AddRange(boxSkills);
        // An id missing from the table makes the indexer throw KeyNotFoundException; duplicate ids
        // stay, so a skill held twice counts twice.
        return ids.ConvertAll(id => table[id]);
    }

    private float Sum(string kind)
    {
        float sum = 0;
        // The invariant culture makes "0.5" parse the same under any device locale; two
        // coinPercent rows of 0.1 and 0.2 sum to 0.3.
        foreach (string[] skill in GameSkills()) if (skill[1] == kind) sum += float.Parse(skill[2], CultureInfo.InvariantCulture);
        return sum;
    }

    public void FireSkill(Skill skill) { throw new System.NotImplementedException(); }
    public void GetAllSkillList() { throw new System.NotImplementedException(); }
    public void GetAllBuffList() { throw new System.NotImplementedException(); }
    public void ClearSkillList() { throw new System.NotImplementedException(); }
    public void AddSeerSkill(string skillNum) { throw new System.NotImplementedException(); }
    public void FireSkillWithTaskID(int taskid) { throw new System.NotImplementedException(); }

    public PostGameBonusData GetPostGameMultiplierDelta()
    {
        // The int cast truncates the summed coin count toward zero, so 2.7 becomes 2.
        return new PostGameBonusData { gameOverCoinCount = (int)Sum("coinCount"), gameOverCoinpercent = Sum("coinPercent") };
    }

    /// <summary>One entry for each score skill, with its description.</summary>
    public List<UIScroreAddData> GetPreGameScoreMultiplierDelta()
    {
        List<UIScroreAddData> list = new List<UIScroreAddData>();
        foreach (string[] skill in GameSkills()) {
            // Every game skill's value is parsed, not only score skills, so any unparsable value
            // throws here.
            float value = float.Parse(skill[2], CultureInfo.InvariantCulture);
            // Each entry puts its value in the field of its own kind and 0 in the other.
            if (skill[1] == "scoreCount" || skill[1] == "scorePercent")
                list.Add(new UIScroreAddData { skill = new Skill { skillDescription = skill[3] },
                    uiScroreAddCount = skill[1] == "scoreCount" ? value : 0, uiScroreAddPercent = skill[1] == "scorePercent" ? value : 0 });
        }
        return list;
    }

    public float GetPermanantSkillsUp(TOOL_TYPE type) { throw new System.NotImplementedException(); }
    public float GetFligthStatusEnergyBottleExtraUp() { return Sum("energyUp"); }
    public float GetFligthStatusEnergyConsumptionDown() { return Sum("energyDown"); }
    public float GetFligthStatusCoinGetAddPercent() { throw new System.NotImplementedException(); }
    public float GetDoubleCoinExtraPercent() { throw new System.NotImplementedException(); }
    public float GetEnlargeCoinExtraIncrease() { throw new System.NotImplementedException(); }
    /// <summary>
    /// True only when the dieRush values sum to more than zero.
    /// </summary>
    public bool GetIfcanDierushFromMyserious() { return Sum("dieRush") > 0; }
    public string GetTailSkillsDescription(int currentTailID) { throw new System.NotImplementedException(); }

    /// <summary>The descriptions of that pet's skills, one a line.</summary>
    public string GetNowPetSkillsDes(int currentPetID)
    {
        List<string> lines = new List<string>();
        // Descriptions come from column 3; an id not in the table throws.
        foreach (string id in ServiceFactory.SharedFactory.GetPetDataService().GetPetSkillsWithID(currentPetID)) lines.Add(table[id][3]);
        return string.Join("\n", lines.ToArray());
    }
    public string GetNowClicleCardSkillsDes(int currentCardID) { throw new System.NotImplementedException(); }
    public string GetNowClicleCardSkillsDesInTujian(int currentCharcterID) { throw new System.NotImplementedException(); }
    public string GetSkillDesWithSkillNumber(string skillnum) { throw new System.NotImplementedException(); }
    public string[] GetNowClicleCardSkillsDess(int cardID) { throw new System.NotImplementedException(); }
}

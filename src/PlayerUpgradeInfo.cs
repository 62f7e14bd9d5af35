/*
 * A character's upgrade steps; SkillService adds maxLevelSkillId once a card's level reaches
 * maxLevel.
 */
using System.Collections.Generic;

public class PlayerUpgradeInfo
{
    public int playerId;
    public string playerName;
    public List<PlayerLevelInfo> levelInfoList;
    public int maxLevel;
    public int maxLevelCost;
    public int maxLevelType;
    public string maxLevelSkillId;
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill and buff lists feed game score multipliers and descriptions of skills.
/// </summary>
public interface ISkillService {

    /// <summary>
    /// Sets all game skill list.
    /// </summary>
    void SetAllGameSkillList();

    /// <summary>
    /// Fires the skill.
    /// </summary>
    /// <param name="skill">Skill.</param>
    void FireSkill(Skill skill);

    /// <summary>
    /// Gets all skill list.
    /// </summary>
    void GetAllSkillList();

    /// <summary>
    /// Returns nothing, like GetAllSkillList, so results are held by the service.
    /// </summary>
    void GetAllBuffList();
    /// <summary>
    /// Clears the skill list.
    /// </summary>
    void ClearSkillList();

    /// <summary>
    /// Skill numbers are passed as strings here and in GetSkillDesWithSkillNumber.
    /// </summary>
    void AddSeerSkill(string skillNum);

    /// <summary>
    /// Fires a skill by task id instead of passing a Skill object.
    /// </summary>
    void FireSkillWithTaskID(int taskid);

    /// <summary>
    /// Gets the post game multiplier delta.
    /// </summary>
    /// <returns>The post game multiplier delta.</returns>
    PostGameBonusData GetPostGameMultiplierDelta();

    /// <summary>
    /// Pre-game deltas come back as a list, post-game bonuses as one object.
    /// </summary>
    List<UIScroreAddData> GetPreGameScoreMultiplierDelta();

    /// <summary>
    /// 获取永久技能 0卡牌基础属性 1法宝基础属性 2宠物基础属性
    /// </summary>
    /// <returns>The permanant skills up.</returns>
    /// <param name="type">Type.</param>
    float GetPermanantSkillsUp(TOOL_TYPE type);

    /// <summary>
    /// Gets the fligth status energy bottle extra up.
    /// </summary>
    /// <returns>The fligth status energy bottle extra up.</returns>
    float GetFligthStatusEnergyBottleExtraUp();

    /// <summary>
    /// Gets the fligth status energy consumption down.
    /// </summary>
    /// <returns>The fligth status energy consumption down.</returns>
    float GetFligthStatusEnergyConsumptionDown();

    /// <summary>
    /// Gets the fligth status coin get add percent.
    /// </summary>
    /// <returns>The fligth status coin get add percent.</returns>
    float GetFligthStatusCoinGetAddPercent();

    /// <summary>
    /// Coin bonuses are floats that add on top of the base value.
    /// </summary>
    float GetDoubleCoinExtraPercent();

    float GetEnlargeCoinExtraIncrease();

    /// <summary>
    /// Boolean check reported by the skill service.
    /// </summary>
    bool GetIfcanDierushFromMyserious();

    string GetTailSkillsDescription(int currentTailID);

    string GetNowPetSkillsDes(int currentPetID);

    string GetNowClicleCardSkillsDes(int currentCardID);

    string GetNowClicleCardSkillsDesInTujian(int currentCharcterID);

    string GetSkillDesWithSkillNumber(string skillnum);

    string[] GetNowClicleCardSkillsDess(int cardID);
}

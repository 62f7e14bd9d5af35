using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface ITailService{

    /// <summary>
    /// 获取所有法宝
    /// </summary>
    /// <returns>The all tails.</returns>
    IList<Tail> GetAllTails();

    /// <summary>
    /// Determines whether this instance has skill the specified tailId skillId.
    /// </summary>
    /// <returns><c>true</c> if this instance has skill the specified tailId skillId; otherwise, <c>false</c>.</returns>
    /// <param name="tailId">Tail identifier.</param>
    /// <param name="skillId">Skill identifier.</param>

    bool HasSkill(int tailId, int skillId);

    /// <summary>
    /// Gets the used tail.
    /// </summary>
    /// <returns>The used tail.</returns>
    Tail GetUsedTail();

    /// <summary>
    /// Buys the tail.
    /// </summary>
    /// <param name="tailId">Tail identifier.</param>
    void BuyTail(int tailId);

    /// <summary>
    /// Gives the tail.
    /// </summary>
    /// <param name="tailId">Tail identifier.</param>
    void GiveTail(int tailId);

    /// <summary>
    /// Uses the tail.
    /// </summary>
    /// <param name="tailId">Tail identifier.</param>
    void UseTail(int tailId);

    /// <summary>
    /// Upgrades the tail.
    /// </summary>
    /// <param name="tailId">Tail identifier.</param>
    void UpgradeTail(int tailId);

    /// <summary>
    /// Single tail by id; GetAllTails returns the whole set.
    /// </summary>
    Tail GetTail(int tailId);

    /// <summary>
    /// Skills of the tail in use, while GetNowClicleTailSkillsWithID looks up any tail by id.
    /// </summary>
    string[] GetNowUsedTailSkills();

    string[] GetNowClicleTailSkillsWithID(int id);
}

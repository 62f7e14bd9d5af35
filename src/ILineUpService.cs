using UnityEngine;

/// <summary>
/// Team lineup of card ids by slot, with per-slot lock state.
/// </summary>
public interface ILineUpService
{
    /// <summary>
    /// Gets the line up.
    /// </summary>
    /// <returns>The line up.</returns>
    int[] GetLineUp();

    /// <summary>
    /// A second lineup getter beside GetLineUp that returns its own array.
    /// </summary>
    int[] GetContinuousLineUp();

    /// <summary>
    /// Adds to lineup.
    /// </summary>
    /// <param name="cardId">Card identifier.</param>
    void AddToLineup(int cardId);

    /// <summary>
    /// Removes from lineup.
    /// </summary>
    /// <param name="cardId">Card identifier.</param>
    void RemoveFromLineup(int cardId);

    /// <summary>
    /// Determines whether is in lineup the specified cardId.
    /// </summary>
    /// <returns><c>true</c> if is in lineup the specified cardId; otherwise, <c>false</c>.</returns>
    /// <param name="cardId">Card identifier.</param>
    bool isInLineup(int cardId);

    /// <summary>
    /// Gets the card lineup index.
    /// </summary>
    /// <returns>The card lineup index.</returns>
    /// <param name="cardId">Card identifier.</param>
    int GetCardLineupIndex(int cardId);
    /// <summary>
    /// Changes to lineup.
    /// </summary>
    /// <param name="slotId">Slot identifier.</param>
    /// <param name="cardId">Card identifier.</param>
    void ChangeToLineup(int slotId, int cardId);

    /// <summary>
    /// Team count and score multiplier come from the current lineup.
    /// </summary>
    int GetTeamNumber();

    float GetTeamScoreMultiplier();

    /// <summary>
    /// Gets the slot status is Lock
    /// </summary>
    /// <returns>The slot status is unlock.</returns>
    /// <param name="slotIdx">Slot index.</param>
    bool GetSlotStatusIsUnLock(int slotIdx);

    /// <summary>
    /// 设置队伍编制中 为解锁
    /// </summary>
    /// <param name="slotIdx">Slot index.</param>
    void SetSlotStatusToUnLock(int slotIdx);

    /// <summary>
    /// 设置队伍编制中 为锁定
    /// </summary>
    /// <param name="slotIdx">Slot index.</param>
    void SetSlotStatusToLock(int slotIdx);

    /// <summary>
    /// The fourth slot defaults to -1, so callers passing three cards leave it empty.
    /// </summary>
    void SetTeamLineup(int one, int tow, int three, int four = -1);

    /// <summary>
    /// Returns a character id taken from the first lineup position, not a card id.
    /// </summary>
    int GetLineUpFirstPostionCharacterId();
}

/*
 * Ten card states numbered 0 to 9; NORMAL, being zero, is what default(CardStatus) yields.
 */
using UnityEngine;

public enum CardStatus
{
    NORMAL = 0,

    NORMAL_TEAM = 1,

    NORMAL_SELECTED = 2,

    NORMAL_TEAM_SELECTED = 3,

    UPGRADE_SELECTED = 4,

    UPGRADE_TEAM = 5,

    UPGRADE_TEAM_SELECTED = 6,

    UPGRADE_CHOSE_OK = 7,

    UPGRADE_CHOSE_CANCEL = 8,

    UPGRADE_CHOSE_DISABEL = 9
}

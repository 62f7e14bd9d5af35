/*
 * Two event rank modes, 0 and 1; NORMAL is the default.
 */
using UnityEngine;

public enum EventRankMode
{
    NORMAL = 0,

    RETURN = 1
}

/*
 * Three bag modes, numbered 0 to 2; NORMAL is the zero default.
 */
using UnityEngine;

public enum BagStatus
{
    NORMAL = 0,

    UPGRADE = 1,

    EVOLUTION = 2
}

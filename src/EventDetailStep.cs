/*
 * Two event detail steps; NORMAL, being zero, is the default value.
 */
using UnityEngine;

public enum EventDetailStep
{
    NORMAL = 0,

    PRE_GO = 1
}

/*
 * Four event states, numbered 0 to 3; PRE_OPEN is the zero default.
 */
using UnityEngine;

public enum EventStatus
{
    PRE_OPEN = 0,

    CLOSED = 1,

    NOT_IN_WINDOW = 2,

    OPEN = 3
}

/*
 * Three gender values; UNKNOW is zero, so it is the default.
 */
using UnityEngine;

public enum Gender
{
    UNKNOW = 0,

    MALE = 1,

    FEMALE = 2
}

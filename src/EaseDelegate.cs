/*
 * Delegate type for easing functions: four double inputs, one double result.
 */
using UnityEngine;

public delegate double EaseDelegate(double t, double b, double c, double d);

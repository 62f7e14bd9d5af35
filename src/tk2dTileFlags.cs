/*
 * Tile flags occupy bits 24 to 26, leaving lower bits unused by these flags.
 */
using UnityEngine;

/// <summary>
/// The Flags attribute allows combinations such as FlipX | Rot90 = 0x05000000.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None 	= 0,
	FlipX	= 1 << 24,
	FlipY	= 1 << 25,
	Rot90	= 1 << 26,
}

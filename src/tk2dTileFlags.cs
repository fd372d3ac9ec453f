/*
 * Tile flip and rotation flags, stored in bits 24, 25 and 26.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 16777216,
	FlipY = 33554432,
	Rot90 = 67108864,
}

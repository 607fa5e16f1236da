/*
 * Tile flags use bits 24 to 26, above the lower 24 bits, and combine with |, e.g. FlipX | Rot90.
 */
using System;


	[Flags]
	public enum tk2dTileFlags
	{
	    None = 0,
	    FlipX = (1 << 24),
	    FlipY = (1 << 25),
	    Rot90 = (1 << 26)
	}

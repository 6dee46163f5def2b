using System;

namespace LogicGames3
{
	// A set of sides of a tile. One hexadecimal character holds one tile's set, e.g. 'A' = Top + Bottom.
	[Flags]
	public enum TileSide
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8
	}
}

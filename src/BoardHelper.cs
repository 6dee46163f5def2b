using System.Collections.Generic;

namespace LogicGames3
{
	public static class BoardHelper
	{
		// The tile across the given side of the tile at index, or null at the board's edge.
		public static BoardTile GetTileAt(List<BoardTile> tiles, TileSide side, int index)
		{
			BoardTile tile = tiles[index];
			int row = tile.Row + (side == TileSide.Top ? -1 : side == TileSide.Bottom ? 1 : 0);
			int column = tile.Column + (side == TileSide.Left ? -1 : side == TileSide.Right ? 1 : 0);
			return tiles.Find(t => t.Row == row && t.Column == column);
		}

		// Left and Right, Top and Bottom: each side's bit two places round.
		public static TileSide Opposite(TileSide side)
		{
			return (TileSide)((((int)side << 2) | ((int)side >> 2)) & 0xF);
		}
	}
}

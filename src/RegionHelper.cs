using System.Collections.Generic;

namespace LogicGames3
{
	// Regions from a layout: one character a tile, the set of its sides that carry a region border. Tiles that
	// touch across a side without a border (on either tile) are in the same region.
	public static class RegionHelper
	{
		public static string GetBorderLayout(BoardTile[] tiles)
		{
			var layout = new char[tiles.Length];
			for (int i = 0; i < tiles.Length; i++)
			{
				layout[i] = Helpers.GetCharEsa((int)tiles[i].Sides);
			}
			return new string(layout);
		}

		public static List<int[]> FindRegionsList(string layout, int boardSize)
		{
			var regions = new List<int[]>();
			var found = new bool[layout.Length];
			for (int first = 0; first < layout.Length; first++)
			{
				if (found[first])
				{
					continue;
				}
				var region = new List<int>();
				var open = new Stack<int>();
				open.Push(first);
				found[first] = true;
				while (open.Count > 0)
				{
					int tile = open.Pop();
					region.Add(tile);
					foreach (TileSide side in new[] { TileSide.Left, TileSide.Top, TileSide.Right, TileSide.Bottom })
					{
						int next = Neighbour(tile, side, layout.Length, boardSize);
						if (next >= 0 && !found[next] && !HasBorder(layout, tile, side) && !HasBorder(layout, next, BoardHelper.Opposite(side)))
						{
							found[next] = true;
							open.Push(next);
						}
					}
				}
				region.Sort();
				regions.Add(region.ToArray());
			}
			return regions;
		}

		public static int[] FindRegionFromTile(int tileIndex, List<int[]> regions)
		{
			return regions.Find(region => System.Array.IndexOf(region, tileIndex) >= 0);
		}

		private static bool HasBorder(string layout, int tile, TileSide side)
		{
			return (Helpers.ParseCharEsa(layout[tile], 'Z') & (int)side) != 0;
		}

		private static int Neighbour(int tile, TileSide side, int count, int boardSize)
		{
			switch (side)
			{
				case TileSide.Left:
					return tile % boardSize == 0 ? -1 : tile - 1;
				case TileSide.Right:
					return tile % boardSize == boardSize - 1 ? -1 : tile + 1;
				case TileSide.Top:
					return tile - boardSize;
				default:
					return tile + boardSize < count ? tile + boardSize : -1;
			}
		}
	}
}

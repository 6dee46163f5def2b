using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace LogicGames3
{
	public static class Helpers
	{
		// Reads one hexadecimal character: '0'..'9' are 0..9, 'A'..maxChar are 10 and up.
		public static int ParseCharEsa(char c, char maxChar = 'F')
		{
			if (c >= '0' && c <= '9')
			{
				return c - '0';
			}
			if (c >= 'A' && c <= maxChar)
			{
				return c - 'A' + 10;
			}
			throw new ArgumentException("Not a character of the puzzle's encoding: '" + c + "'");
		}

		public static char GetCharEsa(int n)
		{
			return n < 10 ? (char)('0' + n) : (char)('A' + n - 10);
		}

		// The tile distance steps away in the direction, or null when that leaves the board.
		public static BoardTile GetTileInDirection(List<BoardTile> tiles, BoardTile start, int distance, TileSide direction)
		{
			BoardTile tile = start;
			for (int i = 0; i < distance && tile != null; i++)
			{
				tile = BoardHelper.GetTileAt(tiles, direction, tile.Index);
			}
			return tile;
		}

		public static Direction GetDirectionOfMovement(int fromIndex, int toIndex, int sideLength)
		{
			if (fromIndex % sideLength == toIndex % sideLength && fromIndex != toIndex)
			{
				return toIndex < fromIndex ? Direction.Up : Direction.Down;
			}
			if (fromIndex / sideLength == toIndex / sideLength && fromIndex != toIndex)
			{
				return toIndex < fromIndex ? Direction.Left : Direction.Right;
			}
			return Direction.None;
		}

		public static Direction InvertDirection(Direction direction)
		{
			switch (direction)
			{
				case Direction.Left:
					return Direction.Right;
				case Direction.Right:
					return Direction.Left;
				case Direction.Up:
					return Direction.Down;
				case Direction.Down:
					return Direction.Up;
				default:
					return Direction.None;
			}
		}

		public static void ShowAlert(Context context, string message)
		{
			new AlertDialog.Builder(context).SetMessage(message).Show();
		}
	}
}

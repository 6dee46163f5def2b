using System.Collections.Generic;

namespace LogicGames3
{
	// The page of a border game: a tap near a side of a tile marks or unmarks that border, in both tiles. The
	// solution has one character a tile, its MarkedBorderPath.
	public abstract class BorderPathBaseBoardPage : BaseBoardPage
	{
		protected BorderPathBaseBoardPage(GameType gameType, string noteChars = null) : base(gameType, noteChars)
		{
		}

		protected bool tile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
		{
			return ToggleSide(sender, tapPosition);
		}

		protected void tile_RestoreBorderTriggered(BorderPathBoardTile sender)
		{
			SetSides(sender, sender.MarkedBorderPath);
		}

		protected void ToggleSideBorder(BorderPathBoardTile tile, TileSide side)
		{
			SetSides(tile, tile.MarkedBorderPath ^ side);
		}

		// Draws a border round the board.
		protected void DrawOuterBorder(bool draw)
		{
			if (!draw)
			{
				return;
			}
			var lines = new List<float[]>();
			foreach (BoardTile tile in tiles)
			{
				foreach (TileSide side in AllSides)
				{
					if (BoardHelper.GetTileAt(tiles, side, tile.Index) == null)
					{
						lines.AddRange(SideLines(tile, side));
					}
				}
			}
			MiddleBarView.AddBorderLines(lines, DrawHelpers.CreateDrawPaint(AllColoursHelper.GetColour(ContentBrush.Normal), 4));
		}

		protected override bool CheckSolution(bool highlightError)
		{
			return CheckSides(highlightError);
		}

		protected override void HighlightError(BoardTile tile)
		{
			CorrectSides(tile);
		}
	}
}

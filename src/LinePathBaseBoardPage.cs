namespace LogicGames3
{
	// The page of a line game: a tap near a side of a tile draws or removes the line across that side, in both
	// tiles. The solution has one character a tile, its set of line sides.
	public abstract class LinePathBaseBoardPage : BaseBoardPage
	{
		protected LinePathBaseBoardPage(GameType gameType, string noteChars = null) : base(gameType, noteChars)
		{
		}

		protected void tile_BorderTapped(LinePathBoardTile sender, TileSide tapPosition)
		{
			ToggleSide(sender, tapPosition);
		}

		protected void tile_RestoreStatusTriggered(LinePathBoardTile sender)
		{
			SetSides(sender, sender.Sides);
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

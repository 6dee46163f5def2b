/*
 * Runs a border-path region board like Santoitchi, but its clues come from a space-separated
 * initial setup, so one clue may span several characters and "." marks a tile with no clue. Tiles
 * are created row-major, and border taps go straight to the base tile_BorderTapped. CheckSolution
 * compares each tile's MarkedBorderPath with the solution value and highlights the first mismatch.
 */
using System;
using Android.App;
using Android.Graphics;

namespace LogicGames3
{
	[Activity]
	public class SasikakuBoardPage : BorderPathBaseBoardPage
	{
		private Random rnd = new Random((int)DateTime.Now.Ticks);

		private string[] initialSetupSplitted;

		public SasikakuBoardPage() : base(GameType.Sasikaku, null)
		{
			this.allowBoardBorderTaps = false;
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			// Splitting on single spaces gives one entry per tile, so "12 . 3" becomes ["12", ".",
			// "3"]; CreateBoardTile indexes it by tile, so it needs boardSize * boardSize entries.
			initialSetupSplitted = initialSetup.Split(' ');

			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;
			SetupBoardGrid(boardSize);

			int id = 0;
			BoardTile tile = null;

			for (int r = 0; r < boardSize; r++)
			{
				for (int c = 0; c < boardSize; c++)
				{
					tile = CreateBoardTile(id);
					AddTileToBoardGrid(tile, r, c);

					id++;
				}
			}
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var tile = new BorderPathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.6f);
			tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
			tile.SetBorder(TileBorders.MinTileBorders);

			// The whole entry becomes the clue text, so a multi-digit clue stays on one tile.
			if (initialSetupSplitted[tileIndex] != ".")
				tile.SetBackgroundItem(BoardTileContentType.TextFixed, initialSetupSplitted[tileIndex]);

			tile.BorderTapped += tile_BorderTapped;
			tiles.Add(tile);

			return tile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			if (string.IsNullOrEmpty(solutionString))
				return false;

			// Unlike the clues, the solution is read one character per tile, converted by
			// ParseCharEsa.
			for (int i = 0; i < boardSize * boardSize; i++)
			{
				var t = (BorderPathBoardTile)tiles[i];
				int value = ParseCharEsa(solutionString[i], 'Z');
				int borderMarked = (int)t.MarkedBorderPath;

				if (value != borderMarked)
				{
					if (highlightError)
						HighlightError(t);

					return false;
				}
			}

			return true;
		}
	}
}

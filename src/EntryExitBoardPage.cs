/*
 * Builds a line-path board whose tiles have no clues, only borders. The border string and the
 * solution come from puzzleDetails. A numeric field decides whether the last row is flagged as
 * missing. Tiles are created row-major with border-tap and restore handlers, and BorderUp applies
 * the borders after the grid is filled.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	[Activity()]
	public class EntryExitBoardPage: LinePathBaseBoardPage
	{
		private string borderSetup;

		public EntryExitBoardPage() : base(GameType.EntryExit, " •┌┐└┘│─├┬┤┴?" )
		{
		}

		protected override void SetupBoard()
		{
			borderSetup = puzzleDetails[2];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];
			// This field must be an integer, because int.Parse throws otherwise. Any value other
			// than boardSize sets lastRowMissing; for example, 7 on a board of size 8 sets it.
			var lastRowMissingString = puzzleDetails[4];

			var rowsMissing = int.Parse(lastRowMissingString);

			if (rowsMissing != boardSize )
			{
				lastRowMissing = true;
			}

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;

			SetupBoardGrid(boardSize);

			int tileIndex = 0;
			BoardTile tile = null;

			// The row count comes from RowCount rather than boardSize, so the number of rows built
			// can differ from boardSize.
			for (int row = 0; row < RowCount; row++)
			{
				for (int col = 0; col < boardSize; col++)
				{
					tile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(tile, row, col);
					tileIndex++;
				}
			}

			BorderUp(borderSetup);

		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{

			LinePathBoardTile tile = new LinePathBoardTile(this, tileWidth, tileIndex, contentBrush: ContentBrush.Accent, lineThicknessProportion: 0.6f);

			tile.BorderTapped += tile_BorderTapped;
			tile.RestoreStatusTriggered += tile_RestoreStatusTriggered;

			tile.SetBorder(TileBorders.MinTileBorders);

			tiles.Add(tile);
			return tile;
		}
	}
}

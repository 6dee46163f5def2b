/*
 * Builds a line-path board with region borders and numeric clues. Tiles are created row-major from
 * the setup string, and any clue is shown as notation text in the background. After every tile is
 * on the grid, BorderUp applies the border string read from puzzleDetails[3].
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	[Activity()]
	public class CountryRoadBoardPage: LinePathBaseBoardPage
	{
		private string borderSetup;

		public CountryRoadBoardPage(): base(GameType.CountryRoad, " •┌┐└┘│─├┬┤┴?")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			borderSetup = puzzleDetails[3];
			solutionString = puzzleDetails[4];

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;

			SetupBoardGrid(boardSize);

			int tileIndex = 0;
			BoardTile tile = null;

			// When lastRowMissing is set, the final row is skipped, so a board of size 7 gets 42
			// tiles instead of 49.
			for (int row = 0; row < boardSize - (lastRowMissing ? 1:0); row++)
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

			// '.' means no clue. Other characters are parsed by Helpers.ParseCharEsa and flagged
			// as notation text.
			if( initialSetup[tileIndex] != '.' )
			{
				tile.SetBackgroundItem(BoardTileContentType.TextFixed, text:Helpers.ParseCharEsa(initialSetup[tileIndex]).ToString() );
				tile.BackgroundTextAsNotation = true;
			}

			tiles.Add(tile);
			return tile;
		}
	}
}

/*
 * Builds a line-path board with region borders, faint number clues and a lawn image behind the
 * grid. An optional size string can give a non-square board. Tiles have transparent backgrounds
 * and draw their lines beneath their clue text, so the background image and the clue both stay
 * visible. BorderUp applies the border setup once all tiles are placed.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using System.Drawing;
using Android.Widget;

namespace LogicGames3
{
	[Activity()]
	public class EndorainBoardPage: LinePathBaseBoardPage
	{
		private string borderSetup;

		public EndorainBoardPage() : base(GameType.Endorain, " •┌┐└┘│─├┬┤┴?")
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			borderSetup = puzzleDetails[3];
			solutionString = puzzleDetails[4];

			// puzzleDetails[5] is optional, and ParseOddSize runs only when it is non-empty.
			var oddSizeString = puzzleDetails[5];
			if (!string.IsNullOrEmpty(oddSizeString))
			{
				ParseOddSize(oddSizeString);
			}

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;

			SetupBoardGrid(boardSize);

			var tileIndex = 0;
			BoardTile tile = null;

			// Rows follow RowCount, while columns and the grid size follow boardSize.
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

			// The lawn image is made 55% opaque and sent to the back of the middle bar so the
			// tiles draw over it.
			var backgroundImg = SetBackgroundImage("TileContent_lawn_background");
			backgroundImg.Alpha = .55f;

			MiddleBarView.SendToBack(backgroundImg);

		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{

			LinePathBoardTile tile = new LinePathBoardTile(this, tileWidth, tileIndex, contentBrush: ContentBrush.Accent);
			// With DrawLineOnTop off, the half-opacity clue text set on top stays above the path
			// line.
			tile.DrawLineOnTop = false;

			if(initialSetup[tileIndex]!= '.' )
			{
				tile.SetForegroundItemOnTop(BoardTileContentType.TextFixed, text:Helpers.ParseCharEsa(initialSetup[tileIndex]).ToString(), opacity: .5f );
			}

			tile.BackgroundColor = Android.Graphics.Color.Transparent;

			tile.BorderTapped += tile_BorderTapped;
			tile.RestoreStatusTriggered += tile_RestoreStatusTriggered;

			tile.SetBorder(TileBorders.MinTileBorders);

			tiles.Add(tile);
			return tile;
		}

		
	}
}

/*
 * Builds a line-path board on a grid sized by ParseOddSize, with mountain images on marked cells
 * and a lawn image behind the grid. Tiles are created row-major over RowCount by ColumnCount, each
 * with border-tap and restore handlers. The tiles have transparent backgrounds so the lawn shows
 * through.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using System.Drawing;
using Android.Widget;

namespace LogicGames3
{
	[Activity()]
	public class EverySecondTurnBoardPage: LinePathBaseBoardPage
	{
		private string borderSetup;

		private float lineThickness;

		public EverySecondTurnBoardPage(): base(GameType.EverySecondTurn)
		{

		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];
			// puzzleDetails[4] is parsed unconditionally here, unlike the empty check done for the
			// optional size field on other boards.
			ParseOddSize(puzzleDetails[4]);

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;

			SetupBoardGrid(boardSize);

			// Set to a third of a tile width, after tileWidth is computed.
			lineThickness = tileWidth / 3;

			int tileIndex = 0;
			BoardTile tile = null;

			for (int row = 0; row < RowCount; row++)
			{
				for (int col = 0; col < ColumnCount; col++)
				{
					tile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(tile, row, col);
					tileIndex++;
				}
			}

			var backgroundImg = SetBackgroundImage(ImageHelper.lawn2);
			backgroundImg.Alpha = .55f;

			MiddleBarView.SendToBack(backgroundImg);
		}


		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			LinePathBoardTile tile = new LinePathBoardTile(this, tileWidth, tileIndex, contentBrush: ContentBrush.Accent);

			tile.BorderTapped += tile_BorderTapped;
			tile.RestoreStatusTriggered += tile_RestoreStatusTriggered;

			tile.SetBorder(TileBorders.MinTileBorders);

			// Any setup character other than '.' gets the mountain image as background.
			if (initialSetup[tileIndex]!= '.')
			{
				tile.SetBackgroundItem(BoardTileContentType.Image, imageFilePath: "Images/TileContent/mountains.png");
			}
			
			// A transparent tile background lets the 55%-opaque lawn image behind the grid show
			// through.
			tile.BackgroundColor = Android.Graphics.Color.Transparent;

			tiles.Add(tile);
			return tile;
		}

		

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}

/*
 * Sets up a line-path board in which some cells are black or white squares that carry
 * arrow-direction clues. The setup, the colour map and the solution are read from fixed
 * puzzleDetails positions. Direction letters are converted to arrow glyphs, and the setup is split
 * on spaces so that each tile takes one token. Tile creation attaches the border-tap and restore
 * handlers from LinePathBaseBoardPage.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using System.Drawing;
using Android.Widget;

namespace LogicGames3
{
	[Activity()]
	public class CastleWallBoardPage: LinePathBaseBoardPage
	{
		private string[] initialSetupSplitted;
		private string initialSetupBW;

		private float lineThickness;

		private Android.Graphics.Color colorH;
		private Android.Graphics.Color colorV;

		public CastleWallBoardPage(): base(GameType.CastleWall)
		{

		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			initialSetupBW = puzzleDetails[3];
			// Every L, R, U and D in the setup is replaced before the split; for example, the
			// token "2L" becomes "2◄".
			initialSetup = initialSetup.Replace('L', '◄').Replace('R', '►').Replace('U', '▲').Replace('D', '▼');
			solutionString = puzzleDetails[4];
			// initialSetupSplitted is indexed by tileIndex, so the setup needs one space-separated
			// token per tile. initialSetupBW is indexed per character instead.
			initialSetupSplitted = initialSetup.Split(' ');

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;

			SetupBoardGrid(boardSize);

			// Set to half a tile width, after tileWidth is computed.
			lineThickness = tileWidth / 2f;

			int tileIndex = 0;
			BoardTile tile = null;

			for (int row = 0; row < boardSize; row++)
			{
				for (int col = 0; col < boardSize; col++)
				{
					tile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(tile, row, col);
					tileIndex++;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			LinePathBoardTile tile = new LinePathBoardTile(this, tileWidth, tileIndex, contentBrush: ContentBrush.Accent);

			tile.BorderTapped += tile_BorderTapped;
			tile.RestoreStatusTriggered += tile_RestoreStatusTriggered;

			tile.SetBorder(TileBorders.MinTileBorders);

			string s = initialSetupSplitted[tileIndex];

			// A 'B' cell gets a square filled with the White brush and Black text, and a 'W' cell
			// gets the reverse. Any other character leaves a plain tile. A "." token adds no text.
			if (initialSetupBW[tileIndex] == 'B')
			{
				tile.SetBackgroundItem(BoardTileContentType.FullSure, fillShape: FillShape.Square, contentBrush: ContentBrush.White, drawOnTop: true);
				if (s != ".")
				{
					tile.SetBackgroundItem2(BoardTileContentType.TextFixed, text: s, fillShape: FillShape.Square, contentBrush: ContentBrush.Black);
				}
			}
			else if (initialSetupBW[tileIndex] == 'W')
			{
				tile.SetBackgroundItem(BoardTileContentType.FullSure, fillShape: FillShape.Square, contentBrush: ContentBrush.Black, drawOnTop: true);
				if (s != ".")
				{
					tile.SetBackgroundItem2(BoardTileContentType.TextFixed, text: s, fillShape: FillShape.Square, contentBrush: ContentBrush.White);
				}
			}

			tiles.Add(tile);
			return tile;
		}
	}
}

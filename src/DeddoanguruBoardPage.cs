/*
 * Builds and checks a border-path board on a grid that need not be square. ParseOddSize reads
 * puzzleDetails[4], after which the grid and the tile loop use ColumnCount and RowCount. Each
 * border tap runs the base handler and then plankTile_BorderTapped. FillPlanks is called after
 * load, undo, restart, each border tap and an error highlight. CheckSolution compares each tile's
 * marked border path with its parsed solution character.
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
	public class DeddoanguruBoardPage: BorderPathBaseBoardPage
	{

		private string woodH = "Images/TileContent/wood horizontal.jpg";
		private string woodV = "Images/TileContent/wood vertical.jpg";

		public DeddoanguruBoardPage(): base(GameType.Deddoanguru)
		{
			allowBoardBorderTaps = false;

			UndoFired += PlanksBoardPage_UndoFired;
			RestartFired += PlanksBoardPage_RestartFired;
		}

		protected override void OnPuzzleLoadCompleted()
		{
			base.OnPuzzleLoadCompleted();

			FillPlanks( );
		}

		private void PlanksBoardPage_UndoFired(object sender, EventArgs e)
		{
			FillPlanks();
		}

		private void PlanksBoardPage_RestartFired(object sender, EventArgs e)
		{
			FillPlanks();
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			ParseOddSize(puzzleDetails[4]);

			// Tile width still divides by boardSize, not by ColumnCount.
			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;
			SetupBoardGrid(ColumnCount, RowCount);

			var  tileIndex = 0;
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
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			BorderPathBoardTile tile = new BorderPathBoardTile(this, tileWidth, tileIndex, contentBrush: ContentBrush.Accent, lineThicknessProportion: 0.6f);

			tile.BorderTapped += tile_BorderTapped;
			// Two handlers are subscribed to the same event. The base tile_BorderTapped is added
			// first, and FillPlanks follows it.
			tile.BorderTapped += plankTile_BorderTapped;
			tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
			

			tile.SetBorder(TileBorders.MinTileBorders);

			// Clue tiles get the parsed number in the second background slot and a faded image in
			// the third.
			if( initialSetup[tileIndex]!= '.' ) 
			{
				tile.SetBackgroundItem2(BoardTileContentType.TextFixed, text: Helpers.ParseCharEsa(initialSetup[tileIndex]).ToString() );
				tile.SetBackgroundItem3(BoardTileContentType.Image, imageFilePath: "Images/TileContent/see.png", fillShape: FillShape.EmptyCircle, contentBrush: ContentBrush.Subtle, opacity: .5f);
			}

			tiles.Add(tile);
			return tile;
		}

		protected bool plankTile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
		{
			FillPlanks();
			return true;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			// With no solution string, the puzzle can never be reported as solved.
			if (string.IsNullOrEmpty(solutionString) )
			{
				return false;
			}

			int solutionValue;
			BorderPathBoardTile tile;

			for (int tileIndex = 0; tileIndex < ColumnCount * RowCount; tileIndex++)
			{
				tile = (BorderPathBoardTile )tiles[tileIndex]; 

				// The parsed solution value must equal the tile's MarkedBorderPath cast to int.
				// The first tile that differs ends the check.
				solutionValue = ParseCharEsa(solutionString[tileIndex] );

				if (solutionValue != (int)(tile.MarkedBorderPath) )
				{
					if( highlightError)
					{
						HighlightError(tile);
						FillPlanks();
					}
					return false;
				}
			}

			return true;
		}

		private void FillPlanks()
		{
		}


	}
}

/*
 * Builds and checks the SlashPack board, where each open cell can be blank, one of two diagonals
 * or a note. SetupBoard sizes the tiles so that the square grid plus a quarter-tile frame on every
 * side fits the middle view. It computes the column and row offsets itself and places tiles only
 * in the inner cells. CheckSolution compares each tile with the solution string by content index
 * and stops at the first mismatch. HighlightError corrects that tile, records the change and
 * blinks it.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

using Button = Android.Widget.Button;
using Debug = System.Diagnostics.Debug;

namespace LogicGames3
{
	// SlashPack

	[Activity]
	public class SlashPackBoardPage : BaseBoardPage
	{
		/// <summary>
		/// Width of the outer frame row and column: a quarter of tileWidth.
		/// </summary>
		private float frameSize;

		public SlashPackBoardPage() : base(GameType.SlashPack, " /\\?")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			// The board is wider and higher than normal, to allow room for the row/col constraints along the bottom and right

			tileWidth = (MiddleBarView.Frame.Width - 5) / (boardSize + 0.5f);
			// The extra 0.5 tile in the divisor pays for the two quarter-tile frames. With
			// boardSize 6 and a 655 wide view, tileWidth = 650 / 6.5 = 100 and frameSize = 25.
			frameSize = tileWidth / 4;
			// Two extra grid lines are added, one frame at each end, so boardSize 6 gives 8 rows
			// and 8 columns.
			gridRowsCount = gridColumnsCount = boardSize + 2;

			this.columnsX = new float[this.gridColumnsCount];
			this.rowsY = new float[this.gridRowsCount];

			// Frame border around board
			float x = 0;
			this.columnsX[0] = x;
			x += frameSize;

			// Horizontal gaps in middle of board
			for (int i = 1; i < this.gridColumnsCount - 1; i++)
			{
				this.columnsX[i] = x;
				x += tileWidth;
			}

			// The last column starts where the tiles end. In the example the offsets run 0, 25,
			// 125, ..., 625, and 625 + 25 = 650 fills the sized area exactly. Indexing by the row
			// count works because both counts are set equal.
			this.columnsX[this.gridRowsCount - 1] = x;

			// Frame border around board
			float y = 0;
			this.rowsY[0] = y;
			y += frameSize;

			// Vertical gaps in middle of board
			for (int i = 1; i < this.gridRowsCount - 1; i++)
			{
				this.rowsY[i] = y;
				y += tileWidth;
			}

			// Frame border around board
			this.rowsY[this.gridRowsCount - 1] = y;

			int tileIndex = 0;
			BoardTile newTile = null;
			// Tiles occupy grid rows and columns 1 to boardSize, which leaves the first and last
			// index to the frame.
			for (int row = 1; row < boardSize + 1; row++)
			{
				for (int col = 1; col < boardSize + 1; col++)
				{
					newTile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(newTile, row, col);
					tileIndex++;
				}
			}
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);

			if (initialSetup[tileIndex] != '.')
			{
				newTile.AddPossibleContent(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.Normal, FillShape.DiagonalTLBR);
				newTile.CycleContent();
			}
			else
			{
				// The order of contents fixes the indexes that CheckSolution and HighlightError
				// rely on: 0 blank, 1 the top-left to bottom-right diagonal, 2 the top-right to
				// bottom-left diagonal, 3 note.
				newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
				newTile.AddPossibleContent(BoardTileContentType.FullSure, null, null, ContentBrush.Accent, FillShape.DiagonalTLBR);
				newTile.AddPossibleContent(BoardTileContentType.FullSure, null, null, ContentBrush.Accent, FillShape.DiagonalTRBL);
				newTile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square);

				newTile.Tapped += new EventHandler(tile_Tapped);
				newTile.Held += new EventHandler(tile_Held);
			}
			tiles.Add(newTile);
			return newTile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			if (string.IsNullOrEmpty(this.solutionString))
				return false;

			for (int i = 0; i < this.boardSize * this.boardSize; i++)
			{
				var tile = tiles[i];

				// Only diagonal content is compared character by character. Index 1 reads as '\\'
				// and index 2 as '/', the reverse of HighlightError's mapping. Any other tile
				// passes only where the solution has '.'.
				if (tile.CurrentContentType == BoardTileContentType.FullSure)
				{
					char c;
					if (tiles[i].ContentIndex == 1)
						c = '\\';
					else if (tiles[i].ContentIndex == 2)
						c = '/';
					else
						c = '.';

					if (c != this.solutionString[i])
					{
						// ERROR (incorrect tile content)
						if (highlightError)
							HighlightError(tile);
						return false;
					}
				}
				else
				{
					// ERROR (incorrect/missing tile)
					if (this.solutionString[i] != '.')
					{
						if (highlightError)
							HighlightError(tile);
						return false;
					}
				}
			}
			
			// No errors
			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			// The tile is snapshotted before the change, so the recorded status pairs the old
			// content with the corrected content.
			var originalStatus = new TileStatus(tile);
			char c = this.solutionString[tile.Index];
			if (c == '\\')
				tile.ContentIndex = 1;
			else if (c == '/')
				tile.ContentIndex = 2;
			else
				tile.ContentIndex = 0;

			var correctStatus = new TileStatus(tile, originalStatus);
			this.puzzleStatus.Add(correctStatus);
			tile.Blink(BlinkType.Opacity);
		}
	}
}

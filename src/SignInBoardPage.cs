/*
 * Builds and checks the SignIn board. SetupBoard reads the layout, a sign string and the solution,
 * then lays out a square grid of tiles through CreateBoardTile. After that it draws small sign
 * markers over the middle view, on tiles and between them. CheckSolution walks the tiles in index
 * order and stops at the first tile whose digit is missing or wrong. HighlightError then puts the
 * right digit into that tile, records the change in puzzleStatus and blinks it.
 */
using System;
using System.Drawing;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;


using Button = Android.Widget.Button;
using Debug = System.Diagnostics.Debug;

namespace LogicGames3
{
	// SignIn

	[Activity]
	public class SignInBoardPage : BaseBoardPage
	{
		public SignInBoardPage() : base(GameType.SignIn, " 123456789?EO-")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			string lines = puzzleDetails[3];
			solutionString = puzzleDetails[4];

			tileWidth = (float)(this.MiddleBarView.Frame.Width) / boardSize;

			SetupBoardGrid(boardSize);

			// The note panel offers a blank, each digit from 1 to boardSize, '?' and '-'; for
			// boardSize 5 that is " 12345?-".
			string notes = " ";
			for (int i = 0; i < boardSize; i++)
			{
				notes += (i + 1).ToString();
			}
			notes += "?-";
			noteInputPanel.AvailableNoteChars = notes;

			int tileIndex = 0;
			BoardTile newTile = null;
			for (int row = 0; row < boardSize; row++)
			{
				for (int col = 0; col < boardSize; col++)
				{
					newTile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(newTile, row, col);
					tileIndex++;
				}
			}

			// The sign string covers a (2n-1) by (2n-1) lattice, read row-major. Even positions
			// are tile centres and odd positions lie on the edge between two tiles, so boardSize 4
			// needs 7 * 7 = 49 characters.
			int lengthOfLines = boardSize * 2 - 1;
			// Note: tileWidth is a member, it's dynamically set to fit the board
			float lineSize = tileWidth / 40;
			// Marker size grows with board size relative to tileWidth: a fifth of a tile below 5,
			// a quarter for 5 and 6, and a third from 7 up.
			float gap;
			if (boardSize < 5)
			{
				gap = tileWidth / 5;
			}
			else if (boardSize < 7)
			{
				gap = tileWidth / 4;
			}
			else
			{
				gap = tileWidth / 3;
			}

			int lineIndex = 0;
			for (int row = 0; row < lengthOfLines; row++)
			{
				for (int col = 0; col < lengthOfLines; col++)
				{
					char lineValue = lines[lineIndex++];
					if (lineValue != '.')
					{
						int r = row / 2;
						int c = col / 2;
						int subrow = row % 2;
						int subcol = col % 2;

						Ellipse newLine;

						// '-' gets one brush arrangement labelled "-"; any other character that is
						// not '.' becomes a "+" marker with the fill and outline brushes swapped.
						if (lineValue == '-')
							newLine = new Ellipse(this, "-", AppDelegate.ForegroundBrush, AppDelegate.BackgroundBrush, AppDelegate.ForegroundBrush);
						else
							newLine = new Ellipse(this, "+", AppDelegate.ForegroundBrush, AppDelegate.ForegroundBrush, AppDelegate.BackgroundBrush);

						// The centre lies (0.5 + c + subcol / 2) tile widths in. Lattice column 3
						// gives c = 1 and subcol = 1, so the centre is at 2.0 tile widths, the
						// edge between tile columns 1 and 2; subtracting gap / 2 centres the
						// square there.
						newLine.FrameF = new RectangleF(
							(0.5f + (float)c + (float)subcol * 0.5f) * tileWidth - gap / 2,
							(0.5f + (float)r + (float)subrow * 0.5f) * tileWidth - gap / 2,
							gap,
							gap);

						// Place the label onto the middle board view
						this.MiddleBarView.AddView(newLine);
					}
				}
			}

		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);

			// Undefined allows the class to track when the tile has been 'visited' (tapped or filled)
			newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);

			// Clue tiles get one fixed digit after the undefined item and are cycled onto it, with
			// no tap handlers. Open tiles get the digits 1 to boardSize and then a note item, and
			// respond to taps and holds.
			if (initialSetup[tileIndex] != '.')
			{
				newTile.AddPossibleContent(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.Normal, FillShape.Square);
				newTile.CycleContent();
			}
			else
			{
				for (int i = 0; i < boardSize; i++)
				{
					newTile.AddPossibleContent(BoardTileContentType.TextFixed, (i + 1).ToString(), null, ContentBrush.Normal, FillShape.Square);
				}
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

				// Every tile must hold fixed text whose first character equals the solution
				// character at its index. Any other content, including the undefined item, fails
				// at once.
				if (tile.CurrentContentType == BoardTileContentType.TextFixed)
				{
					if (tile.GetCurrentFixedTextValue()[0] != this.solutionString[i])
					{
						if (highlightError)
							HighlightError(tile);
						return false;
					}
				}
				else
				{
					if (highlightError)
						HighlightError(tile);
					return false;
				}
			}
			
			// No errors
			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			// SelectTextFixedValue returns the tile's new status, which is stored so the
			// correction can be undone.
			var correctStatus = tile.SelectTextFixedValue(this.solutionString[tile.Index].ToString());
			this.puzzleStatus.Add(correctStatus);
			tile.Blink(BlinkType.Opacity);
		}
	}
}

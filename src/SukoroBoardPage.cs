/*
 * Builds and checks the Sukoro board: a square grid where clue tiles show a fixed number and open
 * tiles cycle through empty marks, the numbers 1 to 4 and a note. CheckSolution compares each tile
 * with the solution string in index order and stops at the first wrong tile. HighlightError puts
 * the expected value into that tile, records the status in puzzleStatus and blinks it.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Button = Android.Widget.Button;
using Debug = System.Diagnostics.Debug;

namespace LogicGames3
{
	// Sukoro

	[Activity]
	public class SukoroBoardPage : BaseBoardPage
	{
		private string bordersLayout = "";

		public SukoroBoardPage() : base(GameType.Sukoro, " •1234?")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			tileWidth = (float)(this.MiddleBarView.Frame.Width) / boardSize - 0.1f;

			SetupBoardGrid(boardSize);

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
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);

			// Open tiles get their contents in the order undefined, empty, 1 to 4, note, and only
			// these tiles respond to taps and holds.
			if (initialSetup[tileIndex] == '.')
			{
				newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
				newTile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square);
				for (int i = 0; i < 4; i++)
				{
					newTile.AddPossibleContent(BoardTileContentType.TextFixed, (i + 1).ToString(), null, ContentBrush.Normal, FillShape.Square);
				}
				newTile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square);

				newTile.Tapped += new EventHandler(tile_Tapped);
				newTile.Held += new EventHandler(tile_Held);

				tiles.Add(newTile);
			}
			else
			{
				// Clue characters are turned into numbers with ParseCharEsa, the same conversion
				// HighlightError uses.
				newTile.AddPossibleContent(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.Subtle, FillShape.Square);
				newTile.CycleContent();
				tiles.Add(newTile);
			}
			return newTile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			for (int i = 0; i < this.boardSize * this.boardSize; i++)
			{
				var tile = tiles[i];

				// Numbered tiles, clues included, must sit where the solution is not '.'. Their
				// number, converted through GetCharEsa, must also equal the solution character.
				// Every other content needs '.'.
				if (tile.CurrentContentType == BoardTileContentType.TextFixed)
				{
					if (solutionString[i] == '.')
					{
						// ERROR (incorrect/missing tile)
						if (highlightError)
							HighlightError(tile);
						return false;
					}

					string currentValue = tile.GetCurrentFixedTextValue();
					char enteredChar = Helpers.GetCharEsa(int.Parse(currentValue));
					if (enteredChar != this.solutionString[i])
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
			char c = this.solutionString[tile.Index];
			// '.' means the tile should be empty; any other character is converted to the number
			// to select.
			if (c == '.')
			{
				var correctStatus = tile.SelectEmptySure();
				this.puzzleStatus.Add(correctStatus);
			}
			else
			{
				int n = BaseBoardPage.ParseCharEsa(c, 'Z');
				var correctStatus = tile.SelectTextFixedValue(n.ToString());
				this.puzzleStatus.Add(correctStatus);
			}
			tile.Blink(BlinkType.Opacity);
		}
	}
}

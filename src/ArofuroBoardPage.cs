/*
 * Builds and checks the board for an arrow-placement puzzle shown in an Android activity.
 * SetupBoard reads the initial setup and solution strings from puzzleDetails, sizes the tiles to
 * the middle bar, and creates them row by row through CreateBoardTile. CreateBoardTile decides
 * from each setup character whether a tile is playable or fixed. CheckSolution compares each
 * tile's content index with the arrow letter in the solution, and HighlightError moves a wrong
 * tile to its correct arrow, records the change in puzzleStatus and blinks it. The shared tiles
 * list must be filled in the same row-major order that both strings use.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using System.Drawing;
using Android.Widget;
using Java.Lang;
using static Android.Preferences.PreferenceActivity;

namespace LogicGames3
{
	[Activity()]
	public class ArofuroBoardPage: BaseBoardPage
	{
		public ArofuroBoardPage(): base(GameType.Arofuro, " •█1234567890?")
		{
		}

		protected override void SetupBoard()
		{

			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			// The bar width is split into boardSize equal columns, less 0.1; for example, a
			// 600-wide bar with 6 tiles gives 99.9.
			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize - .1f;

			SetupBoardGrid(boardSize);

			int tileIndex = 0;
			BoardTile tile = null;

			// Tiles are created row-major, so tileIndex equals row * boardSize + col (on a 6-wide
			// board, index 7 is row 1, column 1). That index is the position read in both
			// initialSetup and solutionString.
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

		protected override BoardTile CreateBoardTile(int tileIndex)
		{

			BoardTile tile = new BoardTile(this, tileWidth, tileIndex);

			BoardTileContent content;

			// Left, Up, Right, Down, Note

			switch (initialSetup[tileIndex])
			{
				// An open tile cycles through its contents in the order they are added: 0 empty, 1
				// left, 2 up, 3 right, 4 down, then a note. CheckSolution and HighlightError
				// depend on these indices.
				case '.':

					content = tile.AddPossibleContent(BoardTileContentType.EmptyUndefined);
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Left, ImageHelper.ArrowColour.Finger ) );
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Up, ImageHelper.ArrowColour.Finger));
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Right, ImageHelper.ArrowColour.Finger));
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Down, ImageHelper.ArrowColour.Finger)  );
					content = tile.AddPossibleContent(BoardTileContentType.Note, contentBrush: ContentBrush.Accent);

					// Only open tiles get tap and hold handlers, so the fixed tiles built below
					// cannot be changed by the player.
					tile.Tapped += tile_Tapped;
					tile.Held += tile_Held;
					break;

				// A given arrow tile gets a single possible content and is cycled once, with no
				// handlers attached.
				case 'L':

					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Left, ImageHelper.ArrowColour.Finger)  );
					tile.CycleContent();
					break;

				case 'U':

					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Up, ImageHelper.ArrowColour.Finger) );
					tile.CycleContent();
					break;

				case 'R':

					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Right, ImageHelper.ArrowColour.Finger)  );
					tile.CycleContent();
					break;

				case 'D':

					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.GetArrow(Direction.Down, ImageHelper.ArrowColour.Finger)  );
					tile.CycleContent();
					break;

				case '#':

					content = tile.AddPossibleContent(BoardTileContentType.FullSure, contentBrush: ContentBrush.Subtle);
					tile.CycleContent();
					break;

				default:

					// Any other character becomes fixed text parsed by Helpers.ParseCharEsa, with
					// 'Z' as the second argument, drawn over a background image at 0.4 opacity.
					string s = Helpers.ParseCharEsa(initialSetup[tileIndex], 'Z').ToString();
					content = tile.AddPossibleContent(BoardTileContentType.TextFixed, text: s);

					tile.SetBackgroundItem(BoardTileContentType.Image, imageFilePath: "Images/TileContent/scared.png", opacity: 0.4f);

					tile.CycleContent();
					break;

			}

			
			tiles.Add(tile);
			return tile;
		}




		protected override bool CheckSolution(bool highlightError)
		{
			int arrowContentIndex;
			BoardTile tile;

			// A solution character that is not L, U, R or D hits continue, so clue and empty cells
			// never fail the check. The loop returns false at the first mismatch, so at most that
			// one tile is highlighted.
			for (int tileIndex = 0; tileIndex < boardSize * boardSize; tileIndex++)
			{
				tile = tiles[tileIndex];

				switch (solutionString[tileIndex])
				{
					case 'L':
						arrowContentIndex = 1;
						break;

					case 'U':
						arrowContentIndex = 2;
						break;

					case 'R':
						arrowContentIndex = 3;
						break;

					case 'D':
						arrowContentIndex = 4;
						break;

					default:
						continue;
				}

				if (tile.ContentIndex != arrowContentIndex)
				{
					if (highlightError) HighlightError(tile);
					return false;
				}

			}

			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			// The tile's state is captured before its content changes and paired with the new
			// state afterwards, so puzzleStatus holds both.
			TileStatus tileStatus = new TileStatus(tile);

			int arrowContentIndex;

			switch (solutionString[tile.Index])
			{
				case 'L':
					arrowContentIndex = 1;
					break;

				case 'U':
					arrowContentIndex = 2;
					break;

				case 'R':
					arrowContentIndex = 3;
					break;

				case 'D':
					arrowContentIndex = 4;
					break;

				// A non-arrow solution cell is left untouched and not blinked.
				default:
					return;
			}

			tile.ContentIndex = arrowContentIndex;

			TileStatus tileNewStatus = new TileStatus(tile, tileStatus);
			puzzleStatus.Add(tileNewStatus);


			tile.Blink();
		}


	}
}

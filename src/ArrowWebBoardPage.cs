/*
 * Builds and checks a board in which every tile shows an arrow that the player toggles between two
 * images. The setup string holds one digit per tile, which selects the arrow image used by both
 * states. The solution string marks each tile as '.' or 'X'. CheckSolution stops at the first tile
 * in the wrong state, and HighlightError switches that tile to the correct state and records the
 * change in puzzleStatus.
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
	public class ArrowWebBoardPage: BaseBoardPage
	{
		public ArrowWebBoardPage(): base(GameType.ArrowWeb, " •█1234567890?")
		{
		}
		protected  override void SetupBoard()
		{

			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize - .1f;

			SetupBoardGrid(boardSize);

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

		protected override BoardTile CreateBoardTile(int tileIndex)
		{

			BoardTile tile = new BoardTile(this, tileWidth, tileIndex);

			BoardTileContent content;

			// Each setup character must be a single digit, because int.Parse throws on anything
			// else. The digit indexes both DefaultArrowsBW and DefaultArrows, so content index 0
			// is the black-and-white arrow and index 1 is the coloured one.
			int contentIndex = int.Parse( initialSetup[tileIndex].ToString() );

			content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.DefaultArrowsBW[contentIndex] );

			content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: ImageHelper.DefaultArrows[contentIndex] );

			tile.Tapped += tile_Tapped;

			tiles.Add(tile);
			return tile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			char tileSolution;
			BoardTile tile;

			for (int tileIndex = 0; tileIndex < boardSize * boardSize; tileIndex++)
			{
				tile = tiles[tileIndex];

				tileSolution = solutionString[tileIndex];

				// A '.' tile fails if it shows state 1, and an 'X' tile fails if it shows state 0.
				// Any other solution character is not checked.
				if (tileSolution == '.')
				{
					if (tile.ContentIndex == 1)
					{
						if (highlightError) HighlightError(tile);
						return false;
					}
				}
				else if (tileSolution == 'X')
				{
					if (tile.ContentIndex == 0)
					{
						if (highlightError) HighlightError(tile);
						return false;
					}
				}

			}

			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			TileStatus tileStatus = new TileStatus(tile);

			// Any solution character other than 'X' resets the tile to state 0.
			if (solutionString[tile.Index] == 'X')
			{
				tile.ContentIndex = 1;
			}
			else
			{
				tile.ContentIndex = 0;
			}

			TileStatus tileNewStatus = new TileStatus(tile, tileStatus);
			puzzleStatus.Add(tileNewStatus);


			tile.Blink();
		}
	}
}

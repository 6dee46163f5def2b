/*
 * Builds and checks a board on which the player marks open cells as sea or as surely empty around
 * fixed number clues. Tiles are created row-major from the setup string. Open cells get an empty
 * state, the two marking states in an order set by AppDelegate.InvertTapOrder, and a note state.
 * CheckSolution tests only whether an Image content is showing, so it judges both tap orders the
 * same way. HighlightError forces the expected state through the tile's own select methods and
 * records the returned status in puzzleStatus.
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
	public class CanalViewBoardPage: BaseBoardPage
	{
		public CanalViewBoardPage(): base(GameType.CanalView, " •█1234567890?")
		{
		}

		protected override void SetupBoard()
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

			if (initialSetup[tileIndex] == '.')
			{
				BoardTileContent content = tile.AddPossibleContent(BoardTileContentType.EmptyUndefined);


				// InvertTapOrder decides which state the first tap after empty reaches: the sea
				// image or empty-sure. Content indices therefore differ between the two orders,
				// and the checks below use content type instead.
				if( AppDelegate.InvertTapOrder )
				{
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: "Images/TileContent/sea.png", opacity: .5f);
					content = tile.AddPossibleContent(BoardTileContentType.EmptySure);
				}
				else
				{
					content = tile.AddPossibleContent(BoardTileContentType.EmptySure);
					content = tile.AddPossibleContent(BoardTileContentType.Image, imageFilePath: "Images/TileContent/sea.png", opacity: .5f);
				}


				
				content = tile.AddPossibleContent(BoardTileContentType.Note, contentBrush: ContentBrush.Accent);
				tile.Tapped += tile_Tapped;
				tile.Held += tile_Held;
			}
			else
			{
				// Clue tiles show the parsed number as faint fixed text and get no handlers.
				tile.AddPossibleContent(BoardTileContentType.TextFixed, text: ParseCharEsa(initialSetup[tileIndex]).ToString(), contentBrush: ContentBrush.Subtle, opacity: .9f);
				tile.CycleContent();
			}

			// Tower walls

			var towerWallBackground = tile.SetBackgroundItem(BoardTileContentType.Image, imageFilePath: "Images/TileContent/tower_wall2.png", opacity: 1.0f);
			towerWallBackground.Opacity = 0.5f;

			tiles.Add(tile);
			return tile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			BoardTile tile;
			char tileSolution;

			for (int tileIndex = 0; tileIndex < boardSize * boardSize; tileIndex++)
			{
				tile = tiles[tileIndex];

				tileSolution = solutionString[tileIndex];

				// A '.' cell fails while it shows the sea image. A '#' cell fails unless it shows
				// it, so empty, empty-sure and note all count as wrong there. Other solution
				// characters are skipped.
				if (tileSolution == '.')
				{

					if (tile.CurrentContentType == BoardTileContentType.Image)
					{
						if (highlightError) HighlightError(tile);
						return false;
					}
				}
				else if (tileSolution == '#')
				{
					if (tile.CurrentContentType != BoardTileContentType.Image)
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
			TileStatus tileNewStatus;

			// SelectImage and SelectEmptySure return the TileStatus of the change, which is what
			// gets added to puzzleStatus.
			if (solutionString[tile.Index] == '#')
			{
				tileNewStatus = tile.SelectImage();
			}
			else
			{
				tileNewStatus = tile.SelectEmptySure();
			}

			puzzleStatus.Add(tileNewStatus);

			tile.Blink();
		}
	}
}

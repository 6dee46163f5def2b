/*
 * Builds a square board where each '.' tile of the initial setup is a playable cell and every
 * other tile shows a fixed number. SetupBoard creates the tiles row by row through
 * CreateBoardTile, which also appends each tile to tiles, so a tile's position in tiles matches
 * its character index in initialSetup and solutionString. Playable tiles cycle through empty,
 * marked-empty, tree, rabbit and note contents. CheckSolution walks the solution string and stops
 * at the first tile whose content disagrees, letting HighlightError force the expected content
 * onto it and record the change in puzzleStatus.
 */
using Android.App;
using Android.Graphics;

namespace LogicGames3
{
	[Activity]
	public class RabbitsAndTreesBoardPage : BaseBoardPage
	{
		private string flowerImage = "Images/TileContent/flower_blue.png";

		public RabbitsAndTreesBoardPage() : base(GameType.RabbitsAndTrees, " •█ωφ1234567890?")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			// Taking 0.1 off each tile keeps a full row just under the frame width; a 600-wide
			// frame on a 6x6 board gives 99.9 per tile.
			tileWidth = ((float)MiddleBarView.Frame.Width / (float)boardSize) - 0.1f;

			SetupBoardGrid(boardSize);

			int id = 0;
			BoardTile tile = null;

			// Row-major creation gives id = r * boardSize + c, the index every string lookup below
			// relies on.
			for (int r = 0; r < boardSize; r++)
			{
				for (int c = 0; c < boardSize; c++)
				{
					tile = CreateBoardTile(id);
					AddTileToBoardGrid(tile, r, c);

					id++;
				}
			}

			var backImage = SetBackgroundImage("TileContent/lawn_background2");
			backImage.Alpha = 0.55f;

			MiddleBarView.SendToBack(backImage);
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var tile = new BoardTile(this, tileWidth, tileIndex);
			if (initialSetup[tileIndex] == '.')
			{
				// The order of these calls fixes the content indices: tree is the third content
				// added (index 2) and rabbit the fourth (index 3), the numbers CheckSolution and
				// HighlightError test against.
				var content = tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
				content = tile.AddPossibleContent(BoardTileContentType.EmptySure, null, flowerImage, ContentBrush.Subtle, FillShape.Circle, 1f);

				var image = tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/tree.png", ContentBrush.Normal, FillShape.Square, 1f);
				image.ImageZoom = 0.95f;

				image = tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/rabbit.png", ContentBrush.Normal, FillShape.Square, 1f);
				image.ImageZoom = 0.7f;

				content = tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

				tile.Tapped += tile_Tapped;
				tile.Held += tile_Held;
			}
			else
			{
				// Clue tiles get no tap or hold handlers, and CycleContent selects their only
				// content so the number shows at once.
				var content = tile.AddPossibleContent(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.White, FillShape.Square, 0.9f);
				content.TextScaling = 0.85f;
				tile.CycleContent();
			}

			tile.BackgroundColor = Color.Transparent;

			tiles.Add(tile);
			return tile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			// Digits in the solution mark clue tiles and are skipped. A shown image must match an
			// 'R' or 'T' and is wrong on a '.', while empty, flower or note content is wrong only
			// where a rabbit or tree is expected.
			for (int i = 0; i < boardSize * boardSize; i++)
			{
				if (!char.IsNumber(solutionString[i]))
				{
					BoardTile tile = tiles[i];

					if (tile.CurrentContentType == BoardTileContentType.Image)
					{
						if ((solutionString[i] == 'R' && tile.ContentIndex != 3)
							|| (solutionString[i] == 'T' && tile.ContentIndex != 2)
							|| solutionString[i] == '.')
						{
							if (highlightError)
								HighlightError(tile);

							return false;
						}
					}
					else
					{
						if (solutionString[i] == 'R' || solutionString[i] == 'T')
						{
							if (highlightError)
								HighlightError(tile);

							return false;
						}
					}
				}
			}

			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			TileStatus status;

			// A tree or rabbit is set by its content index; any other expected value becomes the
			// marked-empty state.
			if (solutionString[tile.Index] == 'T')
				status = tile.SetContentIndex(2);
			else if (solutionString[tile.Index] == 'R')
				status = tile.SetContentIndex(3);
			else
				status = tile.SelectEmptySure();

			puzzleStatus.Add(status);
			tile.Blink(BlinkType.Opacity);
		}
	}
}

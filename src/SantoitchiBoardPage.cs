/*
 * Runs a region-drawing board on border-path tiles, where '#' tiles from the initial setup are
 * walled off on every inner side and other non-'.' characters are shown as fixed text. Border taps
 * go through plankTile_BorderTapped, which refuses any toggle touching a '#' tile, passes the rest
 * to the base tile_BorderTapped and repaints. FillFlowerBeds recomputes regions from the current
 * borders and gives each one-tile region the hedge image; it runs after loading, undo, restart,
 * every tap and every error highlight. CheckSolution compares each tile's MarkedBorderPath, read
 * as an int, with the solution value for that tile.
 */
using System;
using Android.App;

namespace LogicGames3
{
	[Activity]
	public class SantoitchiBoardPage : BorderPathBaseBoardPage
	{
		private Random rnd = new Random((int)DateTime.Now.Ticks);

		private string hedge = "Images/TileContent/forest_lighter.png";
		private string background = "Images/TileContent/forest.png";
		private string pond = "Images/TileContent/sea.png";

		public SantoitchiBoardPage() : base(GameType.Santoitchi, null)
		{
			this.allowBoardBorderTaps = false;

			this.UndoFired += FlowerBedsBoardPage_UndoFired;
			this.RestartFired += FlowerBedsBoardPage_RestartFired;
		}

		protected override void OnPuzzleLoadCompleted()
		{
			base.OnPuzzleLoadCompleted();
			FillFlowerBeds();
		}

		private void FlowerBedsBoardPage_UndoFired(object sender, EventArgs e)
		{
			FillFlowerBeds();
		}

		private void FlowerBedsBoardPage_RestartFired(object sender, EventArgs e)
		{
			FillFlowerBeds();
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			// The solution is read from fixed position 4 of puzzleDetails, not through
			// PuzzleAttribs.
			solutionString = puzzleDetails[4];
			string children = puzzleDetails[3];

			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;
			SetupBoardGrid(boardSize);

			int id = 0;
			BoardTile tile = null;

			for (int r = 0; r < boardSize; r++)
			{
				for (int c = 0; c < boardSize; c++)
				{
					tile = CreateBoardTile(id);
					AddTileToBoardGrid(tile, r, c);

					id++;
				}
			}

			// Runs after the loop, so every tile exists in tiles before borders are toggled.
			DrawHedgesBorders();
		}

		private void DrawHedgesBorders()
		{
			for (int i = 0; i < tiles.Count; i++)
			{
				if (initialSetup[i] == '#')
				{
					// Sides on the board edge are skipped; on a 6-wide board tile 11 is in column
					// 5, so its right side is left alone.
					if (i % boardSize != 0)
						ToggleSideBorder((BorderPathBoardTile)tiles[i], TileSide.Left);

					if (i % boardSize != boardSize - 1)
						ToggleSideBorder((BorderPathBoardTile)tiles[i], TileSide.Right);

					if (i / boardSize != 0)
						ToggleSideBorder((BorderPathBoardTile)tiles[i], TileSide.Top);

					if (i / boardSize != boardSize - 1)
						ToggleSideBorder((BorderPathBoardTile)tiles[i], TileSide.Bottom);
				}
			}
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var tile = new BorderPathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.6f);
			tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
			tile.SetBorder(TileBorders.MinTileBorders);

			if (initialSetup[tileIndex] != '.')
				tile.SetBackgroundItem(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString());

			tile.BorderTapped += plankTile_BorderTapped;
			tiles.Add(tile);

			return tile;
		}

		protected bool plankTile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
		{
			switch (tapPosition)
			{
				case TileSide.Left:
				case TileSide.Top:
				case TileSide.Right:
				case TileSide.Bottom:
					var tileToOpen = BoardHelper.GetTileAt(tiles, tapPosition, sender.Index);
					// A border of a '#' tile cannot be toggled from either side, so those regions stay
					// as they are.
					if (initialSetup[sender.Index] == '#' || (tileToOpen != null && initialSetup[tileToOpen.Index] == '#'))
						return false;

					break;

				case TileSide.None:
				default:
					break;
			}

			// Reached only when the tap touches no '#' tile. Regions are repainted whether or not
			// the base handler reports it handled the tap.
			var handled = tile_BorderTapped(sender, tapPosition);

			FillFlowerBeds();

			return handled;
		}

		/// <summary>
		/// The first tile whose marked borders differ from the solution value is highlighted and
		/// ends the check.
		/// </summary>
		protected override bool CheckSolution(bool highlightError)
		{
			if (string.IsNullOrEmpty(solutionString))
				return false;

			for (int i = 0; i < boardSize * boardSize; i++)
			{
				var t = (BorderPathBoardTile)tiles[i];
				int value = ParseCharEsa(solutionString[i], 'Z');
				int borderMarked = (int)t.MarkedBorderPath;

				if (value != borderMarked)
				{
					if (highlightError)
						HighlightError(t);

					return false;
				}
			}

			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			base.HighlightError(tile);
			FillFlowerBeds();
		}

		private void FillFlowerBeds()
		{
			// Every tile's hedge layer is cleared first, so a region that has grown past one tile
			// loses its hedge.
			foreach (var item in tiles)
			{
				item.SetBackgroundItem2(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
			}

			var layout = RegionHelper.GetBorderLayout(tiles.ToArray());

			var regions = RegionHelper.FindRegionsList(layout, boardSize);

			foreach (int[] region in regions)
			{
				// Only regions with exactly one tile index get the hedge image.
				if (region.Length == 1)
					tiles[region[0]].SetBackgroundItem2(BoardTileContentType.Image, null, hedge, ContentBrush.Normal, FillShape.Square);
			}
		}
	}
}

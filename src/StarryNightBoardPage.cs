/*
 * Builds and checks the StarryNight board. It has an inner square of editable or fixed tiles, plus
 * an extra bottom row and right column that hold outer clue images. Image paths are kept in their
 * normal form, and GetThemedImage turns them into the current theme's paths. SetupTheme reapplies
 * these paths to every tile; it runs at the end of SetupBoard and again whenever the info-panel
 * button cycles the theme. CheckSolution reads each tile's content index as sun, planet or moon
 * and compares it with the solution letters, and HighlightError sets the expected content and
 * records it for undo.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

using Button = Android.Widget.Button;
using Debug = System.Diagnostics.Debug;

namespace LogicGames3
{
	// StarryNight

	[Activity]
	public class StarryNightBoardPage : BaseBoardPage
	{
		// NOTE: Assume all tiles are loaded with 'normal' images

		private string outerBoard;
		/// <summary>
		/// These base paths are never reassigned, so their "_normal" part is always there for the
		/// next theme swap.
		/// </summary>
		private string sunImage = "Images/TileContent/sun_normal.png";
		private string moonImage = "Images/TileContent/moon_normal.png";
		private string planetImage = "Images/TileContent/planet_normal.png";

		/// <summary>
		/// Outer clue tiles are kept out of tiles, so the indexes of tiles stay lined up with
		/// initialSetup and solutionString.
		/// </summary>
		private List<BoardTile> outerTiles = new List<BoardTile>();

		public StarryNightBoardPage() : base(GameType.StarryNight, " •\u2609\u263D\uFE0EX123")
			// Number and 'X' are Outer board values
			// Other characters are inner board values
		{
		}

		protected override void SetupBoard()
		{
			// outerBoard is read with the bottom-row clues first and then the right-column clues,
			// boardSize of each.
			outerBoard = puzzleDetails[2];
			initialSetup = puzzleDetails[3];
			solutionString = puzzleDetails[4];


			// Assume same row and column length here

			// Inner board size +1
			int widerBoardSize = boardSize + 1;

			// One extra tile width is reserved for the clue row and column. The 0.1 trim makes the
			// widths add up to slightly less than the view width.
			tileWidth = (float)(this.MiddleBarView.Frame.Width) / (float)widerBoardSize - 0.1f;

			SetupBoardGrid(widerBoardSize);


			Button infoPanelButton = SetInfoPanelButton("Change Theme");

			infoPanelButton.Click += (sender, e) => {
				// PlanetTheme cycles 0, 1, 2, 0, ..., which the Themes enum reads as Normal, Paper
				// and Retro.
				AppDelegate.PlanetTheme = AppDelegate.PlanetTheme + 1;
				if (AppDelegate.PlanetTheme > 2)
					AppDelegate.PlanetTheme = 0;

				SetupTheme();
			};



			// Do the outer tiles first, they are invisible but will include the number images
			// They are placed beneath the other tiles, and will all appear once the user has finished entering information
			// New tile index starts at zero again
			int tileIndex = 0;
			// tileIndex is still 0 here and only increases in the inner-board loop, so every outer
			// tile is created with index 0.
			int outerIndex = 0;
			BoardTile newTile = null;
			// The first loop fills the bottom grid row from left to right; the second fills the
			// right grid column from top to bottom.
			for (int row = 0; row < widerBoardSize -1; row++)
			{
				newTile = CreateOuterBoardTile(tileIndex, outerBoard[outerIndex]);
				outerTiles.Add(newTile);

				AddTileToBoardGrid(newTile, widerBoardSize - 1, row);
				outerIndex++;
			}
			for (int col = 0; col < widerBoardSize - 1; col++)
			{
				newTile = CreateOuterBoardTile(tileIndex, outerBoard[outerIndex]);
				outerTiles.Add(newTile);

				AddTileToBoardGrid(newTile, col, widerBoardSize - 1);
				outerIndex++;
			}



			for (int row = 0; row < widerBoardSize - 1; row++)
			{
				for (int col = 0; col < widerBoardSize - 1; col++)
				{
					newTile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(newTile, row, col);
					tileIndex++;
				}
			}

			// Editable tiles were created with unthemed paths, so this call is what gives them the
			// current theme.
			SetupTheme();
		}

		/// <summary>
		/// Updates the image paths in place rather than rebuilding the tiles, so each tile keeps
		/// its selected content. On editable tiles items 2, 3 and 4 are the sun, planet and moon
		/// that CreateBoardTile added; fixed tiles hold their only image at item 0.
		/// </summary>
		private void SetupTheme()
		{
			// Adjust inner board tiles

			for (int i = 0; i < tiles.Count; i++)
			{
				if (initialSetup[i] == '.')
				{
					// Adjust editable tiles
					tiles[i].PossibleContentItems[2].ImageSource = GetThemedImage(sunImage);
					tiles[i].PossibleContentItems[3].ImageSource = GetThemedImage(planetImage);
					tiles[i].PossibleContentItems[4].ImageSource = GetThemedImage(moonImage);
					tiles[i].Invalidate();
				}
				else
				{
					// Adjust fixed-content tiles
					tiles[i].PossibleContentItems[0].ImageSource = GetThemedImage(initialSetup[i]);
					tiles[i].Invalidate();
				}
			}

			// Adjust outer board tiles

			for (int i = 0; i < outerTiles.Count; i++)
			{
				char c = outerBoard[i];
				var tile = outerTiles[i];

				// Outer cells whose clue has no image were given an EmptyUndefined item, so only
				// image items are rethemed.
				if (tile.PossibleContentItems[0].ContentType == BoardTileContentType.Image)
				{
					tile.PossibleContentItems[0].ImageSource = GetThemedImage(c);
				}

				tile.Invalidate();
			}
		}

		/// <summary>
		/// Maps a clue or layout character to a themed image: '1' gives the planet, '2' the moon
		/// and '3' the sun. Anything else returns null, which CreateOuterBoardTile turns into an
		/// empty item.
		/// </summary>
		private string GetThemedImage(char initialSetupChar)
		{
			switch (initialSetupChar)
			{
				case '1':
					return GetThemedImage(planetImage);
				case '2':
					return GetThemedImage(moonImage);
				case '3':
					return GetThemedImage(sunImage);
				default:
					return null;
			}
		}

		/// <summary>
		/// Swaps the "_normal" marker for the theme's suffix; an out-of-range theme value falls
		/// through to the normal path.
		/// </summary>
		private string GetThemedImage(string normalImage)
		{
			switch ((Themes)AppDelegate.PlanetTheme)
			{
				case Themes.Normal:
					return normalImage;
				case Themes.Retro:
					return normalImage.Replace("_normal", "_retro");
				case Themes.Paper:
					return normalImage.Replace("_normal", "_paper");
			}
			return normalImage;
		}

		private BoardTile CreateOuterBoardTile(int tileIndex, char outerBoardFixedValue)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);

			string image = GetThemedImage(outerBoardFixedValue);
			if (image != null)
				newTile.AddPossibleContent(BoardTileContentType.Image, null, image, ContentBrush.Normal, FillShape.Square);
			else
				newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
			newTile.CycleContent();

			// Outer tiles have no borders and no tap or hold handlers, so the user cannot edit
			// them.
			newTile.SetBorder(TileBorders.NoTileBorders);

			newTile.FadeIn();
			return newTile;
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);

			if (initialSetup[tileIndex] == '.')
			{
				// The order of contents fixes the indexes used elsewhere: 0 undefined, 1 empty, 2
				// sun, 3 planet, 4 moon, 5 note.
				newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
				newTile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square);
				newTile.AddPossibleContent(BoardTileContentType.Image, null, sunImage, ContentBrush.Normal, FillShape.Square, 1).ImageZoom = 0.95f;
				newTile.AddPossibleContent(BoardTileContentType.Image, null, planetImage, ContentBrush.Normal, FillShape.Square, 1).ImageZoom = 0.95f;
				newTile.AddPossibleContent(BoardTileContentType.Image, null, moonImage, ContentBrush.Normal, FillShape.Square, 1).ImageZoom = 0.95f;
				newTile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square);

				newTile.Tapped += new EventHandler(tile_Tapped);
				newTile.Held += new EventHandler(tile_Held);
			}
			else
			{
				// Fixed tiles show one themed image over a subtle dot background marked as
				// notation, and get no tap handlers.
				string image = GetThemedImage(initialSetup[tileIndex]);

				newTile.AddPossibleContent(BoardTileContentType.Image, null, image, ContentBrush.Normal, FillShape.Square).ImageZoom = 0.95f;
				newTile.SetBackgroundItem(BoardTileContentType.TextFixed, "\u25CF", null, ContentBrush.Subtle, FillShape.Square, 1, true);
				newTile.BackgroundTextAsNotation = true;
				newTile.CycleContent();
			}
			tiles.Add(newTile);
			return newTile;
		}

		protected override bool CheckSolution(bool highlightError)
		{
			for (int i = 0; i < this.boardSize * this.boardSize; i++)
			{
				var tile = tiles[i];

				// Only image content is matched: index 2 needs 'S', 3 needs 'W' and 4 needs 'B'.
				// Fixed tiles hold their image at index 0, which matches no branch and passes. Any
				// tile without an image needs '.' in the solution.
				if (tile.CurrentContentType == BoardTileContentType.Image)
				{
					if (tile.ContentIndex == 2) // Sun
					{
						if (this.solutionString[i] != 'S')
						{
							if (highlightError)
								HighlightError(tile);
							return false;
						}
					}
					else if (tile.ContentIndex == 3) // Planet
					{
						if (this.solutionString[i] != 'W')
						{
							if (highlightError)
								HighlightError(tile);
							return false;
						}
					}
					else if (tile.ContentIndex == 4) // Moon
					{
						if (this.solutionString[i] != 'B')
						{
							if (highlightError)
								HighlightError(tile);
							return false;
						}
					}
				}
				else
				{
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
			var originalStatus = new TileStatus(tile);

			if (this.solutionString[tile.Index] == 'S')
			{
				tile.ContentIndex = 2;
			}
			else if (this.solutionString[tile.Index] == 'W')
			{
				tile.ContentIndex = 3;
			}
			else if (this.solutionString[tile.Index] == 'B')
			{
				tile.ContentIndex = 4;
			}
			else
			{
				// '.' and any character other than 'S', 'W' or 'B' make the tile empty.
				tile.SelectEmptySure();
			}
			// Remember correct status, to allow for an undo/redo
			this.puzzleStatus.Add(new TileStatus(tile, originalStatus));
			tile.Blink(BlinkType.Opacity);
		}

		private enum Themes
		{
			Normal,
			Paper,
			Retro
		}
	}
}

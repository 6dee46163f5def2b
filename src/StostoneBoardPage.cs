/*
 * Builds and checks the Stostone board on a grid sized by ColumnCount and RowCount, which are read
 * after ParseOddSize handles the size field. Every tile, numbered or not, is editable: it holds an
 * undefined item, an empty mark, a wall image and a note. A grass background is removed by
 * Tile_ContentChanged while a wall is shown and restored otherwise. Region borders from
 * bordersLayout are drawn over a black middle view. CheckSolution checks only the cells where the
 * solution says '.' or '#', and HighlightError sets the wall or empty content and records it.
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
	// Stostone

	[Android.App.Activity]
	public class StostoneBoardPage : BaseBoardPage
	{
		/// <summary>
		/// Opacity of the grass background; wallOpacity is passed along with each wall image item.
		/// </summary>
		private const float grassOpacity = 0.8f;
		private const float wallOpacity = 0.7f;

		private string bordersLayout = "";
		public StostoneBoardPage() : base(GameType.Stostone, " •█1234567890?")
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			// Field 3 holds the border layout that BorderUp draws once all tiles are placed.
			bordersLayout = puzzleDetails[3];
			solutionString = puzzleDetails[4];

			ParseOddSize(puzzleDetails[5]);

			tileWidth = (float)(this.MiddleBarView.Frame.Width) / boardSize - 0.1f;

			SetupBoardGrid(ColumnCount, RowCount);

			int tileIndex = 0;
			BoardTile newTile;
			for (int row = 0; row < RowCount; row++)
			{
				for (int col = 0; col < ColumnCount; col++)
				{
					newTile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(newTile, row, col);
					tileIndex++;
				}
			}

			// The black background is set before BorderUp draws the region borders in white from
			// the stored layout.
			this.MiddleBarView.BackgroundColor = Android.Graphics.Color.Black;
			BorderUp(this.bordersLayout, 5, 1, (int)Android.Graphics.Color.White);
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new BoardTile(this, tileWidth, tileIndex);
			
			// Undefined allows the class to track when the tile has been 'visited' (tapped or filled)
			var newContent = newTile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);

			newContent = newTile.SetBackgroundItem(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square);
			newContent.Opacity = grassOpacity;

			// InvertTapOrder swaps the two items after the undefined one: when it is set, content
			// index 1 is the wall and 2 is empty; otherwise it is the reverse. The note always
			// comes last.
			if (AppDelegate.InvertTapOrder)
			{
				newContent = newTile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/tower_wall2.png", ContentBrush.Normal, FillShape.Square, wallOpacity);
				newContent.ImageZoom = 0.9f;
				newContent = newTile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square);
			}
			else
			{
				newContent = newTile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square);
				newContent = newTile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/tower_wall2.png", ContentBrush.Normal, FillShape.Square, wallOpacity);
				newContent.ImageZoom = 0.9f;
			}
			newContent = newTile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square);

			if (initialSetup[tileIndex] != '.')
			{
				// Clue numbers go on a second background layer, converted by ParseCharEsa, so the
				// tile keeps all its editable contents.
				newTile.SetBackgroundItem2(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.Subtle, FillShape.Square);
			}

			// ContentChanged keeps the grass background in step with the wall content on every
			// change.
			newTile.ContentChanged += new EventHandler(Tile_ContentChanged);

			newTile.Tapped += new EventHandler(tile_Tapped);
			newTile.Held += new EventHandler(tile_Held);
			tiles.Add(newTile);

			return newTile;
		}

		private void Tile_ContentChanged(object sender, EventArgs e)
		{
			BoardTile boardTile = (BoardTile)sender;

			// A wall gets an empty background so grass is not drawn under it. Every other content,
			// notes included, brings the grass back at grassOpacity.
			if (boardTile.CurrentContentType == BoardTileContentType.Image)
			{
				boardTile.SetBackgroundItem(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
			}
			else
			{
				var newContent = boardTile.SetBackgroundItem(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square);
				newContent.Opacity = grassOpacity;
			}
		}

		protected override bool CheckSolution(bool highlightError)
		{
			for (int i = 0; i  < this.gridRowsCount * this.gridColumnsCount; i++)
			{
				var tile = tiles[i];

				// A '.' cell fails if it holds the wall image and a '#' cell fails if it does not.
				// Any other solution character accepts any content.
				if (this.solutionString[i] == '.' && tile.CurrentContentType == BoardTileContentType.Image)
				{
					if (highlightError)
						HighlightError(tile);
					return false;
				}
				if (this.solutionString[i] == '#' && tile.CurrentContentType != BoardTileContentType.Image)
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
			TileStatus correctStatus;
			// '#' selects the wall image; any other character, which here can only be '.', selects
			// empty.
			if (this.solutionString[tile.Index] == '#')
				correctStatus = tile.SelectImage();
			else
				correctStatus = tile.SelectEmptySure();

			// The returned status is stored in puzzleStatus so the correction can be undone.
			this.puzzleStatus.Add(correctStatus);
			tile.Blink(BlinkType.Opacity);
		}
	}
}

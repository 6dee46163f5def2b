/*
 * Runs a slider puzzle in which numbered basket tiles from the initial setup are moved in straight
 * lines across the board. basketMovedTo is the shared state: its index is a basket's starting tile
 * and its value the tile it was moved to, or -1 while unmoved, and moves, undo, redraw and
 * solution checking all read or rewrite it. A drag records its start cell in DragStarted.
 * DragMoved then turns the first step into another cell into Swiped, which moves a numbered basket
 * exactly its number of tiles, while DragEnded moves an 'X' basket any distance along one row or
 * column. FlingPicnicBasket refuses paths that cross existing arrows or other baskets, stores
 * before and after snapshots in puzzleStatus, animates and checks for a win, and RedrawPicnic
 * rebuilds tile images, text and the arrow bitmap from the array.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace LogicGames3
{
	[Activity]
	public class RectSliderBoardPage : BaseBoardPage
	{
		private const float matAlpha = 1f;
		private const float basketAlpha = 1f;
		private const float lineWidth = 3f;
		private const float dotRadius = 7f;
		private const float textAlpha = 1f;

		/// <summary>
		/// Sized boardSize * boardSize in SetupBoard; a basket sent to its own tile by a tap holds
		/// its own index.
		/// </summary>
		private int[] basketMovedTo;
		private Paint drawPaint, outlinePaint;
		private Paint fillPaint;
		private Drawable unmovedTableImage, movedTableImage, floor;
		private string unmovedTable = "Images/TileContent/wood1.png";
		private string movedTable = "Images/TileContent/wood vertical.jpg";
		private Color lineColour =  AllColoursHelper.DarkRed;
		private List<int[]> movements = new List<int[]>();

		// Dragging
		private int startTileIndex = -1;
		/// <summary>
		/// Holds the board row in Y and the column in X of the last cell the drag was handled at,
		/// not pixel coordinates.
		/// </summary>
		private Point tileDragPosition = new Point();

		// Arrows
		List<int[]> arrows = new List<int[]>();

		public RectSliderBoardPage() : base(GameType.RectSlider, " •█1234567890?")
		{
		}

		protected override void SetupBoard()
		{
			// Prepare tile images and drawing stuff
			unmovedTableImage = ImageHelper.LoadImage(this, unmovedTable);
			movedTableImage = ImageHelper.LoadImage(this, movedTable);

			drawPaint = DrawHelpers.CreateDrawPaint(lineColour, SizeHelper.ValueOf(lineWidth));
			outlinePaint = DrawHelpers.CreateDrawPaint(AllColoursHelper.DarkGray, SizeHelper.ValueOf(lineWidth));
			fillPaint = DrawHelpers.CreateFillPaint(lineColour);

			// Picnic setup
			floor = ImageHelper.LoadImage(this, "TileContent_floor");
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];

			// No margin is taken off here, so dividing a touch position by tileWidth yields the
			// row and column directly.
			tileWidth = (float)MiddleBarView.Frame.Width / (float)boardSize;
			SetupBoardGrid(boardSize);

			int id = 0;
			BoardTile tile = null;
			basketMovedTo = new int[boardSize * boardSize];

			for (int r = 0; r < boardSize; r++)
			{
				for (int c = 0; c < boardSize; c++)
				{
					tile = CreateBoardTile(id);
					AddTileToBoardGrid(tile, r, c);
					// Every basket starts unmoved; RedrawPicnic at the end of SetupBoard reads
					// this array, so it must be filled first.
					basketMovedTo[id] = -1;

					id++;
				}
			}

			SetupGestures();
            // Needs the paints, floor image and basketMovedTo prepared above.
            RedrawPicnic();
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var tile = new BoardTile(this, tileWidth, tileIndex);
			tile.SetBackground(Color.Transparent);
			var c = initialSetup[tileIndex];

			// The single editable text content carries the basket's number, and background item 2
			// carries its table image.
			tile.AddPossibleContent(BoardTileContentType.TextEditable, "", null, ContentBrush.Black).Opacity = textAlpha;

			if (c != '.')
			{
				// set the board background image
				tile.SetBackgroundItem2(BoardTileContentType.Image, null, unmovedTable, ContentBrush.Normal, FillShape.Circle);

				// fill tile with content
				SetTileText(tile);
			}

			tile.CycleContent();
			
			tile.Tapped += hamleTile_Tapped;

			tiles.Add(tile);
			return tile;
		}

		private void SetTileText(BoardTile tile)
		{
			var c = initialSetup[tile.Index];

			// 'X' baskets show "?", '0' shows nothing, and any other character is shown as the
			// value ParseCharEsa returns for it.
			if (c == 'X')
			{
				tile.SetTextEditableValue("?");
				return;
			}

			if (c == '0')
			{
				tile.SetTextEditableValue("");
				return;
			}

			tile.SetTextEditableValue(ParseCharEsa(c, 'Z').ToString());
		}

		private void hamleTile_Tapped(object sender, EventArgs e)
		{
			// A tap on a tile where a basket landed sends that basket home. Otherwise a '0' or 'X'
			// basket is flung onto its own tile with no direction, which skips the intersection
			// check.
			BoardTile tile = (BoardTile)sender;

			var movedTile = MoveBackTable(tile);
			if (movedTile != null)
				return;

			if (initialSetup[tile.Index] == '0' || initialSetup[tile.Index] == 'X')
				FlingPicnicBasket(tile, tile, TileSide.None);
		}

		/// <summary>
		/// Resets only the first basket found for this tile, the one with the lowest starting
		/// index, and does not add the change to puzzleStatus; returns that basket's starting tile,
		/// or null when none landed here.
		/// </summary>
		private BoardTile MoveBackTable(BoardTile tile)
		{
			var baskets = WhatBasketsHaveMovedOnThisTile(tile.Index);
			if (baskets.Count > 0)
			{
				var basketIndex = baskets[0];

				basketMovedTo[basketIndex] = -1;
				RedrawPicnic();

				return tiles[basketIndex];
			}

			return null;
		}

		/// <summary>
		/// A linear scan over all starting tiles, because several baskets may list the same
		/// destination.
		/// </summary>
		private List<int> WhatBasketsHaveMovedOnThisTile(int index)
		{
			List<int> result = new List<int>();
			for (int i = 0; i < basketMovedTo.Length; i++)
			{
				if (basketMovedTo[i] == index)
					result.Add(i);
			}

			return result;
		}

		public void SetupGestures()
		{
			UndoFired += HamleBoardPage_UndoFired;

			MiddleBarView.InterceptDragging = true;
			MiddleBarView.DragEnded += MiddleBarView_DragEnded;
			MiddleBarView.DragStarted += MiddleBarView_DragStarted;
			MiddleBarView.DragMoved += MiddleBarView_DragMoved;
		}

		private void HamleBoardPage_UndoFired(object sender, EventArgs e)
		{
		}

		private void MiddleBarView_DragMoved(object sender, EventArgs e)
		{
			DragMoved();
		}

		private void DragMoved()
		{
			var screenDragPosition = MiddleBarView.DragPosition;

			// Touch pixels map to a cell by truncating division; with tileWidth 100 a point at
			// (250, 130) is row 1, column 2, and newPos = 1 * boardSize + 2.
			int row = (int)(screenDragPosition.Y / tileWidth);
			int col = (int)(screenDragPosition.X / tileWidth);

			int newPos = row * boardSize + col;

			if (newPos < 0 || newPos >= boardSize * boardSize || startTileIndex == -1)
				return;

			if (newPos < 0 || newPos >= boardSize * boardSize)
				return;

			if (newPos == startTileIndex)
				return;

			// Only numbered, unmoved baskets move during the drag: '.' tiles hold no basket, 'X'
			// baskets wait for DragEnded, and a moved basket must be tapped back first.
			if (initialSetup[startTileIndex] == '.')
				return;

			if (initialSetup[startTileIndex] == 'X')
				return;

			if (basketMovedTo[startTileIndex] != -1)
				return;

			// The direction comes from the step between the previous and the new cell, with
			// vertical steps checked first. The cell is stored afterwards so that the next step
			// compares against it.
			if (row < tileDragPosition.Y)
				Swiped(tiles[startTileIndex], TileSide.Top);
			else if (row > tileDragPosition.Y)
				Swiped(tiles[startTileIndex], TileSide.Bottom);
			else if (col < tileDragPosition.X)
				Swiped(tiles[startTileIndex], TileSide.Left);
			else if (col > tileDragPosition.X)
				Swiped(tiles[startTileIndex], TileSide.Right);

			tileDragPosition.Y = row;
			tileDragPosition.X = col;
		}

		private void DragEnded()
		{
			// Only 'X' baskets act at drag end, and tileDragPosition still holds their start cell
			// because DragMoved ignores them.
			if (startTileIndex != -1 && initialSetup[startTileIndex] == 'X')
			{
				var screenDragPosition = MiddleBarView.DragPosition;

				int row = (int)(screenDragPosition.Y / tileWidth);
				int col = (int)(screenDragPosition.X / tileWidth);

				// Releasing outside the board cancels the drag without a move.
				if (row >= boardSize || row < 0 || col >= boardSize || col < 0)
				{
					startTileIndex = -1;
					return;
				}

				int deltaRow = row - tileDragPosition.Y;
				int deltaCol = col - tileDragPosition.X;

				// The target is snapped to the start's row or column. From (2,2) to (5,3),
				// deltaRow 3 beats deltaCol 1, so the column stays 2 and the basket goes down to
				// (5,2); equal deltas keep the row and move sideways.
				if (Math.Abs(deltaRow) > Math.Abs(deltaCol)) // instead of >= we prefer horizons
					col = tileDragPosition.X;
				else
					row = tileDragPosition.Y;

				int newPos = row * boardSize + col;
				TileSide dir = GetDirectionOfMovement(row, col, tileDragPosition);
				FlingPicnicBasket(tiles[startTileIndex], tiles[newPos], dir);

				tileDragPosition.Y = row;
				tileDragPosition.X = col;
			}
		}

		private void MiddleBarView_DragStarted(object sender, EventArgs e)
		{
			DragStarted();
		}

		private void DragStarted()
		{
			var screenDragPosition = MiddleBarView.DragStart;

			int row = (int)(screenDragPosition.Y / tileWidth);
			int col = (int)(screenDragPosition.X / tileWidth);

			int newPos = row * boardSize + col;
			startTileIndex = -1;
			if (newPos < 0 || newPos >= boardSize * boardSize)
				return;

			startTileIndex = newPos;
			tileDragPosition.Y = row;
			tileDragPosition.X = col;
		}

		private void MiddleBarView_DragEnded(object sender, EventArgs e)
		{
			DragEnded();
		}

		/// <summary>
		/// Counts cells between two indices in one column or row. On a 5-wide board, 3 to 18 share
		/// column 3 across rows 0 and 3, giving 3; diagonal pairs give 0.
		/// </summary>
		private int GetQuantityOfMovement(int startTile, int endTile)
		{
			if (startTile % boardSize == endTile % boardSize)
				return Math.Abs((startTile / boardSize) - (endTile / boardSize));
			else if (startTile / boardSize == endTile / boardSize)
				return Math.Abs((startTile % boardSize) - (endTile % boardSize));

			return 0;  // diagonal movement
		}

		/// <summary>
		/// Index-based direction: in the same column a smaller end index means upward, and in the
		/// same row it means left.
		/// </summary>
		private TileSide GetDirectionOfMovement(int startTile, int endTile)
		{
			if (startTile == endTile)
				return TileSide.None;
			else if (startTile % boardSize == endTile % boardSize)
			{
				if (startTile > endTile)
					return TileSide.Top;
				else
					return TileSide.Bottom;
			}
			else if (startTile / boardSize == endTile / boardSize)
			{
				if (startTile > endTile)
					return TileSide.Left;
				else
					return TileSide.Right;
			}

			return TileSide.None;  // diagonal movement
		}

		/// <summary>
		/// Compares a row and column against the stored cell, checking vertical movement before
		/// horizontal.
		/// </summary>
		private TileSide GetDirectionOfMovement(int newRow, int newColumn, Point draggedTileCoordinates)
		{
			if (newRow < draggedTileCoordinates.Y)
				return TileSide.Top;
			else if (newRow > draggedTileCoordinates.Y)
				return TileSide.Bottom;
			else if (newColumn < draggedTileCoordinates.X)
				return TileSide.Left;
			else if (newColumn > draggedTileCoordinates.X)
				return TileSide.Right;

			return TileSide.None;
		}

		private void Swiped(BoardTile boardTileStart, TileSide direction)
		{
			// The basket's number is its travel distance; a target off the board comes back null,
			// which FlingPicnicBasket ignores.
			int numberOfMovement = Helpers.ParseCharEsa(initialSetup[boardTileStart.Index], 'Z'); // character also converted to int
			var boardTileEnd = Helpers.GetTileInDirection(tiles, boardTileStart, numberOfMovement, direction);

			FlingPicnicBasket(boardTileStart, boardTileEnd, direction);
		}

		private void FlingPicnicBasket(BoardTile boardTileStart, BoardTile moved, TileSide direction)
		{
			if (moved == null)
				return;

			if (NotePanelVisible)
				ShowHideTileInputControl(false);

			// Zero-length moves from taps skip the collision test.
			if (direction != TileSide.None)
			{
				bool wouldIntersect = CheckForIntersections(boardTileStart.Index, moved.Index);
				if (wouldIntersect)
					return;
			}

			if (AppDelegate.SoundOnTap)
				SoundHelpers.PlaySound(SoundType.Click);

			// Now move them and save to history
			var previousStatus = new TileStatus();
			// The array is copied before it changes, so this snapshot stays intact as the move
			// history grows.
			previousStatus.ExtraValue = new int[basketMovedTo.Length];
			Array.Copy(basketMovedTo, (int[])previousStatus.ExtraValue, basketMovedTo.Length);

			// Flinging a basket again overwrites its earlier destination.
			basketMovedTo[boardTileStart.Index] = moved.Index;

			// Save to puzzleStatus array
			var endStatus = new TileStatus();
			endStatus.ExtraValue = new int[basketMovedTo.Length];
			Array.Copy(basketMovedTo, (int[])endStatus.ExtraValue, basketMovedTo.Length);
			endStatus.PreviousStatus = previousStatus;
			// The entry stores the new layout for RestoreBoardTileStatusFromHistory, and its
			// PreviousStatus holds the layout Undo restores.
			puzzleStatus.Add(endStatus);

			AnimatePicnic(boardTileStart, moved);

			// check winning
			CheckWinning();
		}

		/// <summary>
		/// The move's path includes its start tile. It collides if any of its cells lies on any
		/// cell of an existing arrow's path, or on any non-'.' tile other than the start, which
		/// means every basket origin whether moved or not. Arrows are read as RedrawPicnic last
		/// built them.
		/// </summary>
		private bool CheckForIntersections(int startIndex, int endIndex)
		{
			List<int> coveredTiles = GetTilesInPath(startIndex, endIndex);

			// Check all orthogonal arrows
			foreach (int[] arrow in arrows)
			{
				List<int> tilesPath = GetTilesInPath(arrow[0], arrow[1]);
				foreach (int path in tilesPath)
				{
					if (coveredTiles.Contains(path))
						return true;
				}
			}

			// Check all non-active basket tiles
			foreach (BoardTile tile in tiles)
			{
				if (startIndex != tile.Index && initialSetup[tile.Index] != '.' && coveredTiles.Contains(tile.Index))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the start followed by each cell walked. On a 5-wide board, 7 to 17 is Bottom
		/// with quantity 2, giving [7, 12, 17]; a diagonal pair yields only the start.
		/// </summary>
		private List<int> GetTilesInPath(int startIndex, int endIndex)
		{
			var dir = GetDirectionOfMovement(startIndex, endIndex);
			var quantity = GetQuantityOfMovement(startIndex, endIndex);

			List<int> tilesPath = new List<int>();
			tilesPath.Add(startIndex);

			switch (dir)
			{
				case TileSide.Left:
					for (int i = 1; i <= quantity; i++)
						tilesPath.Add(startIndex - i);
					break;
				case TileSide.Top:
					for (int i = 1; i <= quantity; i++)
						tilesPath.Add(startIndex - boardSize * i);
					break;
				case TileSide.Right:
					for (int i = 1; i <= quantity; i++)
						tilesPath.Add(startIndex + i);
					break;
				case TileSide.Bottom:
					for (int i = 1; i <= quantity; i++)
						tilesPath.Add(startIndex + boardSize * i);
					break;
				case TileSide.None:
					break;
			}

			return tilesPath;
		}

		protected override void RestoreBoardTileStatusFromHistory(TileStatus status)
		{
			// The stored snapshot is copied into a fresh array so later moves do not alter
			// history.
			int[] basketStatus = (int[])status.ExtraValue;

			basketMovedTo = new int[basketStatus.Length];
			Array.Copy(basketStatus, basketMovedTo, basketStatus.Length);

			RedrawPicnic();
		}

		/// <summary>
		/// Restores the layout saved before the latest move when one exists, then drops that entry
		/// either way.
		/// </summary>
		protected override void Undo(bool increaseUndoCount)
		{
			if (puzzleStatus.Count == 0)
				return;

			// Revert basket direction status
			var latestStatus = puzzleStatus[puzzleStatus.Count - 1];
			if (latestStatus.PreviousStatus != null)
			{
				Array.Copy((int[])latestStatus.PreviousStatus.ExtraValue, basketMovedTo, basketMovedTo.Length);
				RedrawPicnic();
			}

			if (increaseUndoCount)
				puzzleStatus.UndoCount++;

			puzzleStatus.Remove(latestStatus);

			HamleBoardPage_UndoFired(this, null);
		}

		/// <summary>
		/// A temporary image view slides the table from start to destination over 500 ms and
		/// cross-fades to the moved image over another 500 ms, then it is removed and the board is
		/// redrawn. Text and the start's table background are cleared at once, so only the moving
		/// copy is visible.
		/// </summary>
		private void AnimatePicnic(BoardTile boardTileStart, BoardTile moved)
		{
			CustomImageView animationImageView = new CustomImageView(this);
			animationImageView.Frame = boardTileStart.Frame;
			animationImageView.SetImageDrawable(unmovedTableImage);
			MiddleBarView.AddView(animationImageView);

			boardTileStart.SetTextEditableValue("");
			moved.SetTextEditableValue("");

			boardTileStart.SetBackgroundItem2(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);

			var deltaX = moved.Center.X - boardTileStart.Center.X;
			var deltaY = moved.Center.Y - boardTileStart.Center.Y;
			var anim = AnimationHelper.CreateTranslateAnimation(animationImageView, 500, 0, 0f, deltaX, 0f, deltaY);
			anim.AnimationEnd += (sender, e) =>
			{
				AnimationHelper.CrossFadeImage(animationImageView, 500, unmovedTableImage, movedTableImage);

				new Handler().PostDelayed(delegate {
					MiddleBarView.RemoveView(animationImageView);
					animationImageView.Dispose();
					animationImageView = null;

					RedrawPicnic();

				}, 500);
			};
			anim.Start();
		}

		/// <summary>
		/// The first pass gives each destination the moved-table image and an arrow image pointing
		/// back toward its source, and rebuilds arrows as [source, destination] pairs. The second
		/// pass shows table and number on unmoved origins, clears moved ones and blanks their text
		/// unless another basket landed there. A new floor bitmap then gets a line and dot for each
		/// arrow.
		/// </summary>
		private void RedrawPicnic()
		{
			// Draw arrows with tiles visited
			arrows.Clear();
			for (int i = 0; i < tiles.Count; i++)
			{
				var baskets = WhatBasketsHaveMovedOnThisTile(i);
				
				// Non-visited tile
				if (baskets.Count == 0)
				{
					tiles[i].SetBackgroundItem(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
					tiles[i].SetBackgroundItem3(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);
					tiles[i].SetTextEditableValue("");
				}
				else
				{
					foreach (var item in baskets)
					{
						// Moved tile with image
						var tileMoved = tiles[i];
						tileMoved.SetBackgroundItem(BoardTileContentType.Image, null, movedTable, ContentBrush.Normal, FillShape.Circle);

						// The board width comes from the tile count, so 25 tiles give 5.
						var direction = Helpers.GetDirectionOfMovement(item, i, (int)Math.Sqrt(tiles.Count));
						var tileDirection = Helpers.InvertDirection(direction);

						if (tileDirection != Direction.None)
						{
							var arrowImage = tileMoved.SetBackgroundItem3(BoardTileContentType.Image, null, ImageHelper.GetArrow(tileDirection, ImageHelper.ArrowColour.BlueBorderInverted));
							arrowImage.Opacity = 0.9f;
						}

						arrows.Add(new int[] { item, i });
					}
				}
			}

			// Set text from puzzle (redraw again)
			for (int i = 0; i < tiles.Count; i++)
			{
				if (initialSetup[i] != '.')
				{
					var tileMoved = tiles[i];

					if (basketMovedTo[i] == -1)
					{
						tileMoved.SetBackgroundItem2(BoardTileContentType.Image, null, unmovedTable, ContentBrush.Normal, FillShape.Circle);

						SetTileText(tileMoved);
					}
					else
					{
						tileMoved.SetBackgroundItem2(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square);

						// set to "" again if we are undoing and coming to this point
						if (WhatBasketsHaveMovedOnThisTile(i).Count == 0)
							tileMoved.SetTextEditableValue("", ContentBrush.Black);
					}
				}
			}

			// A full-size bitmap is painted each redraw and set as the background behind the
			// tiles.
			Bitmap bmp = Bitmap.CreateBitmap(MiddleBarView.Frame.Width, MiddleBarView.Frame.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bmp);

			floor.SetBounds(0, 0, MiddleBarView.Frame.Width, MiddleBarView.Frame.Height);
			floor.Draw(canvas);

			foreach (var item in arrows)
			{
				BoardTile startTile = tiles[item[0]];
				BoardTile endTile = tiles[item[1]];

				Point startPoint = startTile.Center;
				Point endPoint = endTile.Center;

				canvas.DrawLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, drawPaint);

				var radius = SizeHelper.ValueOf(dotRadius);
				canvas.DrawCircle(startPoint.X, startPoint.Y, radius, fillPaint);
				canvas.DrawCircle(startTile.Center.X, startTile.Center.Y, radius, fillPaint);
				canvas.DrawCircle(startTile.Center.X, startTile.Center.Y, radius, outlinePaint);
			}

			var imageView = SetBackgroundImage(bmp);
			MiddleBarView.SendToBack(imageView);
		}

		/// <summary>
		/// A cell with no arrivals must be '.' in the solution, and a cell with arrivals must match
		/// the setup character of each basket that landed there. A '3' basket moved from tile 2 to
		/// tile 17 needs '3' at index 17 and '.' at index 2. The first failing cell is highlighted.
		/// </summary>
		protected override bool CheckSolution(bool highlightError)
		{
			if (string.IsNullOrEmpty(solutionString))
				return false;

			for (int i = 0; i < boardSize * boardSize; i++)
			{
				var start = WhatBasketsHaveMovedOnThisTile(i);

				if (start.Count == 0)
				{
					var x = '.';
					if (solutionString[i] != x)
					{
						if (highlightError)
							HighlightError(tiles[i]);
						return false;
					}
				}
				else
				{
					foreach (var item in start)
					{
						var x = initialSetup[item];
						if (solutionString[i] != x)
						{
							if (highlightError)
								HighlightError(tiles[i]);

							return false;
						}
					}
				}
			}

			return true;
		}

		protected override void HighlightError(BoardTile tile)
		{
			tile.SelectContentType(BoardTileContentType.TextEditable);

			BoardTile movedTile = tile;

			// Where the solution expects no basket, the first basket that landed there is sent
			// home and its starting tile blinks.
			if (solutionString[tile.Index] == '.')
			{
				movedTile = MoveBackTable(tile);
				if (movedTile == null)
				{
					Helpers.ShowAlert(this, "ERROR moving back basket");
					return;
				}

				movedTile.Blink(BlinkType.Opacity);
				return;
			}

			// Otherwise the expected character is shown in the accent brush, and the previous text
			// comes back when the blink ends.
			string oldValue = tile.GetCurrentEditableTextValue();
			string newValue = solutionString[tile.Index].ToString();
			tile.SetTextEditableValue(newValue, ContentBrush.Accent);

			tile.Blink(BlinkType.Opacity, null, () =>
			{
				tile.SetTextEditableValue(oldValue);
			});
		}
	}
}

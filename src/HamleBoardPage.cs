/*
 * Runs a puzzle board where every tile whose initial-setup character is not '.' starts with a
 * numbered basket, and the player drags a basket onto another tile. Move state lives in
 * basketMovedTo. Swipes write it and push before and after copies to puzzleStatus, taps on a
 * destination and undo restore entries, and RedrawPicnic rebuilds every tile's look and the lawn
 * background bitmap from it. SetupBoard must run before any gesture, since it loads the paints and
 * images, sizes the tiles and fills basketMovedTo with -1. CheckSolution compares which basket
 * ended on each tile with the solution string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Animation;

namespace LogicGames3
{
    [Activity]
    public class HamleBoardPage : BaseBoardPage
    {
        private List<int[]> movements = new List<int[]>();
        private string picnicBasket = "Images/TileContent/picnicbasket.png";
        private string mat = "Images/TileContent/mat.png";

        /// <summary>
        /// Indexed by the tile a basket starts on and sized boardSize squared. Each entry is the
        /// tile index that basket was moved to, or -1 while it has not moved. Two baskets may share
        /// a destination, which is why WhatBasketsHaveMovedOnThisTile returns a list.
        /// </summary>
        private int[] basketMovedTo;

        private Drawable picnicBasketImage;
        private Drawable matImage;

        private Paint drawPaint;
        private Paint fillPaint;

        private Drawable lawn;
        private const float matAlpha = 1;
        private const float basketAlpha = 1;

        /// <summary>
        /// Line stroke width and dot radius for the background drawing, each scaled through
        /// SizeHelper.ValueOf; textAlpha is the opacity given to tile text and arrow images.
        /// </summary>
        private const float lineWidth = 3;
        private const float dotRadius = 7;
        private const float textAlpha = 0.9f;
        public HamleBoardPage()
            : base(GameType.Hamle, " •┌┐└┘│─+?")
        {
        }

        /// <summary>
        /// Order matters here. The paints and images must exist before RedrawPicnic uses them at
        /// the end, and tileWidth must be set before CreateBoardTile sizes tiles with it; a
        /// 600-pixel-wide view with boardSize 6 gives tileWidth 100.
        /// </summary>
        protected override void SetupBoard()
        {

            drawPaint = DrawHelpers.CreateDrawPaint(AllColoursHelper.LightGray, SizeHelper.ValueOf(lineWidth), 1);
            fillPaint = DrawHelpers.CreateFillPaint(AllColoursHelper.LightGray, 1, true);
            
            lawn = ImageHelper.LoadImage(this, "TileContent_lawn_background");
            picnicBasketImage = ImageHelper.LoadImage(this, picnicBasket);
            matImage = ImageHelper.LoadImage(this, mat);

            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];

            tileWidth = ((float)MiddleBarView.Frame.Width / boardSize);
            SetupBoardGrid(boardSize, 0);

            // Every entry is set to -1, meaning no basket has moved, in the same loop that creates
            // the tiles and before RedrawPicnic reads the array.
            basketMovedTo = new int[boardSize * boardSize];
            int counter = 0;
            BoardTile tile = null;
            for (int row = 0; row < boardSize; row++)
            {
                for (int c = 0; c < boardSize; c++)
                {
                    tile = CreateBoardTile(counter);
                    AddTileToBoardGrid(tile, row, c);
                    basketMovedTo[counter] = -1;
                    counter++;
                }
            }
            SetupGestures();
            RedrawPicnic();
        }

        /// <summary>
        /// Every tile gets an editable text content at textAlpha. A tile whose setup character is
        /// not '.' also gets the basket image in its second background slot and, as its text, the
        /// number ParseCharEsa reads from that character.
        /// </summary>
        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BoardTile tile = new BoardTile(this, tileWidth, tileIndex);

            tile.SetBackground(Color.Transparent);

            char c = initialSetup[tileIndex];

            tile.AddPossibleContent(BoardTileContentType.TextEditable, "", null, ContentBrush.Subtle).Opacity = textAlpha;
            if (c != '.')
            {
                tile.SetBackgroundItem2(BoardTileContentType.Image, null, picnicBasket, ContentBrush.Normal, FillShape.Circle, 1f);
                tile.SetTextEditableValue(BaseBoardPage.ParseCharEsa(c, 'Z').ToString());
            }
            tile.CycleContent();

            // Tiles without a basket are subscribed too, since a tap acts on baskets that landed
            // on the tapped tile.
            tile.Tapped += hamleTile_Tapped;

            this.tiles.Add(tile);
            return tile;
        }

        private void hamleTile_Tapped(object sender, EventArgs e)
        {
            BoardTile tile = (BoardTile)sender;

            MoveBackPicnicBasket(tile);
        }

        /// <summary>
        /// Sends back a basket that landed on this tile; when several did, only the one with the
        /// lowest start index is reset. If basketMovedTo[1] is 5, tapping tile 5 sets it to -1,
        /// redraws and returns tiles[1]. Returns null when nothing landed here. No TileStatus is
        /// added to puzzleStatus for this change.
        /// </summary>
        private BoardTile MoveBackPicnicBasket(BoardTile tile)
        {
            List<int> list = WhatBasketsHaveMovedOnThisTile(tile.Index);
            if (list.Count > 0)
            {
                int basketIndex = list[0];

                basketMovedTo[basketIndex] = -1;

                RedrawPicnic();

                return tiles[basketIndex];
            }
            return null;
        }


        /// <summary>
        /// Linear scan of basketMovedTo that returns, in ascending order, the start tiles of every
        /// basket whose destination is index. The list is empty when none landed there.
        /// </summary>
        private List<int> WhatBasketsHaveMovedOnThisTile(int index)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < basketMovedTo.Length; i++)
            {
                if (basketMovedTo[i] == index)
                {
                    result.Add(i);
                }
            }
            return result;
        }

        /// <summary>
        /// startTileIndex is the tile where the current drag began, or -1 when it began outside the
        /// board. tileDragPosition holds the last row (Y) and column (X) seen, in tile units, not
        /// pixels.
        /// </summary>
        int startTileIndex = -1;
        Point tileDragPosition = new Point();
        public void SetupGestures()
        {
            UndoFired += HamleBoardPage_UndoFired;
            // Lets the view report drags to the handlers below. DragEnded runs the same DragMoved
            // logic, so the final pointer position is checked too.
            MiddleBarView.InterceptDragging = true;

            MiddleBarView.DragEnded += MiddleBarView_DragEnded;
            MiddleBarView.DragStarted += MiddleBarView_DragStarted;
            MiddleBarView.DragMoved += MiddleBarView_DragMoved;
        }

        private void MiddleBarView_DragMoved(object sender, EventArgs e)
        {
            DragMoved();
        }

        /// <summary>
        /// Divides the pointer position by tileWidth: with tileWidth 100 and boardSize 6, a pointer
        /// at (250, 130) is row 1, column 2, index 8. A move is made only when the drag reaches a
        /// different in-board tile, the start tile holds a basket and that basket has not moved
        /// yet. Once Swiped records a move, the last check stops further moves in the same drag.
        /// </summary>
        private void DragMoved()
        {
            PointF dragPos = MiddleBarView.DragPosition;
            int row = (int)(dragPos.Y / tileWidth);
            int column = (int)(dragPos.X / tileWidth);
            int currentIndex = row * boardSize + column;
            if (currentIndex < 0 || currentIndex >= boardSize * boardSize || startTileIndex == -1)
            {
                return;
            }
            if (currentIndex < 0 || currentIndex >= boardSize * boardSize)
            {
                return;
            }
            if (currentIndex == startTileIndex)
            {
                return;
            }
            if (initialSetup[startTileIndex] == '.')
            {
                return;
            }
            if (basketMovedTo[startTileIndex] != -1)
            {
                return;
            }

            // Direction comes from the change since the last recorded row and column, with rows
            // checked first. A step from row 2, column 2 to row 1, column 3 counts as Top.
            if (row < tileDragPosition.Y)
            {
                Swiped(tiles[startTileIndex], TileSide.Top);
            }
            else if (row > tileDragPosition.Y)
            {
                Swiped(tiles[startTileIndex], TileSide.Bottom);
            }
            else if (column < tileDragPosition.X)
            {
                Swiped(tiles[startTileIndex], TileSide.Left);
            }
            else if (column > tileDragPosition.X)
            {
                Swiped(tiles[startTileIndex], TileSide.Right);
            }
            // Updated on every pass that gets this far, so the next comparison is against the tile
            // just reached rather than the start tile.
            tileDragPosition.Y = row;
            tileDragPosition.X = column;

        }

        private void MiddleBarView_DragStarted(object sender, EventArgs e)
        {
            DragStarted();
        }

        /// <summary>
        /// startTileIndex is reset to -1 first, so a press outside the board makes DragMoved do
        /// nothing for the whole drag.
        /// </summary>
        private void DragStarted()
        {
            PointF movedDown = MiddleBarView.DragStart;
            int row = (int)(movedDown.Y / tileWidth);
            int column = (int)(movedDown.X / tileWidth);
            int index = row * boardSize + column;
            startTileIndex = -1;
            if ((index < 0) || (index >= boardSize * boardSize))
            {
                return;
            }
            startTileIndex = index;
            tileDragPosition.Y = row;
            tileDragPosition.X = column;
        }

        private void MiddleBarView_DragEnded(object sender, EventArgs e)
        {
            DragMoved();
        }

        private void HamleBoardPage_UndoFired(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Reads the start tile's number from its setup character and passes it with the direction
        /// to Helpers.GetTileInDirection. When no target comes back, nothing changes and no history
        /// entry is added.
        /// </summary>
        private void Swiped(BoardTile boardTileStart, TileSide direction)
        {
            if (NotePanelVisible)
            {
                ShowHideTileInputControl(false);
            }

            int n = Helpers.ParseCharEsa(initialSetup[boardTileStart.Index], 'Z');

            BoardTile target = Helpers.GetTileInDirection(tiles, boardTileStart, n, direction);
            if (target != null)
            {
                if (AppDelegate.SoundOnTap)
                {
                    SoundHelpers.PlaySound(SoundType.Click);
                }

                // Full copies of basketMovedTo from before and after the move go into one
                // TileStatus, with the before copy as PreviousStatus, so Undo can copy it back.
                // Copies are needed because later moves write basketMovedTo in place.
                TileStatus prevStatus = new TileStatus();
                prevStatus.ExtraValue = new int[basketMovedTo.Length];
                Array.Copy(basketMovedTo, (int[])(prevStatus.ExtraValue), basketMovedTo.Length);

                basketMovedTo[boardTileStart.Index] = target.Index;

                TileStatus st = new TileStatus();
                st.ExtraValue = new int[basketMovedTo.Length];
                Array.Copy(basketMovedTo, (int[])(st.ExtraValue), basketMovedTo.Length);
                st.PreviousStatus = prevStatus;
                puzzleStatus.Add(st);

                // The win check runs right after the animation starts, against the already updated
                // basketMovedTo.
                AnimatePicnic(boardTileStart, target);

                CheckWinning();
            }
        }

        /// <summary>
        /// Copies into a new array so that later moves, which write basketMovedTo in place, cannot
        /// change the stored history entry.
        /// </summary>
        protected override void RestoreBoardTileStatusFromHistory(TileStatus status)
        {
            int[] value = (int[])(status.ExtraValue);
            basketMovedTo = new int[value.Length];
            Array.Copy(value, basketMovedTo, value.Length);

            RedrawPicnic();
        }

        /// <summary>
        /// Copies the last entry's PreviousStatus array back into basketMovedTo, then removes the
        /// entry. An entry without PreviousStatus is removed without changing the board, and
        /// UndoCount only grows when increaseUndoCount is true.
        /// </summary>
        protected override void Undo(bool increaseUndoCount)
        {
            if (puzzleStatus.Count == 0)
                return;

            TileStatus status = puzzleStatus[puzzleStatus.Count - 1];
            if (status.PreviousStatus != null)
            {
                Array.Copy((int[])(status.PreviousStatus.ExtraValue), basketMovedTo, basketMovedTo.Length);

                RedrawPicnic();
            }

            if (increaseUndoCount)
                puzzleStatus.UndoCount++;
            puzzleStatus.Remove(status);

            HamleBoardPage_UndoFired(this, null);
        }

        

        /// <summary>
        /// A temporary image view with the basket starts on the start tile while the real basket
        /// and both tiles' text are cleared. It slides by the difference of the tile centres for
        /// 500 ms, so (50, 50) to (350, 50) slides 300 by 0, then fades for 500 ms. Only then is it
        /// removed and disposed, and RedrawPicnic draws the final state.
        /// </summary>
        private void AnimatePicnic(BoardTile boardTileStart, BoardTile moved)
        {
            CustomImageView animationImageView = new CustomImageView(this);
            animationImageView.Frame = boardTileStart.Frame;

            animationImageView.SetImageDrawable(picnicBasketImage);
            MiddleBarView.AddView(animationImageView);

            boardTileStart.SetTextEditableValue("");
            moved.SetTextEditableValue("");
            boardTileStart.SetBackgroundItem2(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal);
            
            int translateX = (moved.Center.X - boardTileStart.Center.X);
            int translateY = (moved.Center.Y - boardTileStart.Center.Y);
            AnimatorSet animator = AnimationHelper.CreateTranslateAnimation(animationImageView, 500, 0, 0, translateX, 0, translateY);
            animator.AnimationEnd += (s, e) =>
            {
                ObjectAnimator fadeOutAnimator = AnimationHelper.Alpha(animationImageView, 500, 0, 0, false);
                fadeOutAnimator.AnimationEnd += (c, h) =>
                {
                    MiddleBarView.RemoveView(animationImageView);
                    animationImageView.Dispose();
                    animationImageView = null;

                    RedrawPicnic();
                    
                };
                fadeOutAnimator.Start();
            };
            animator.Start();
        }
        /// <summary>
        /// Rebuilds the board look from basketMovedTo. The first pass clears tiles nothing landed
        /// on and gives each landing tile a mat and an arrow opposite to the movement direction,
        /// collecting a start and end pair per move; the side length is the square root of the tile
        /// count, 6 for 36 tiles. The second pass shows basket and number on unmoved start tiles
        /// and removes them from moved ones. A new full-size bitmap with the lawn, plus a line and
        /// end dots per move, then goes behind the tiles.
        /// </summary>
        private void RedrawPicnic()
        {
            List<int[]> movements = new List<int[]>();
            for (int i = 0; i < tiles.Count; i++)
            {
                List<int> tilesIndex = WhatBasketsHaveMovedOnThisTile(i);
                if (tilesIndex.Count == 0)
                {
                    tiles[i].SetBackgroundItem(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1, true);
                    tiles[i].SetBackgroundItem3(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal);
                    tiles[i].SetTextEditableValue("");
                }
                else
                {
                    foreach (int tilesIndexItem in tilesIndex)
                    {
                        BoardTile tile = tiles[i];
                        tile.SetBackgroundItem(BoardTileContentType.Image, null, mat, ContentBrush.Normal, FillShape.Circle, 1, true);

                        Direction dir = Helpers.GetDirectionOfMovement(tilesIndexItem, i, (int)Math.Sqrt(tiles.Count));
                        Direction invert = Helpers.InvertDirection(dir);
                        tile.SetBackgroundItem3(BoardTileContentType.Image, null, ImageHelper.GetArrow(invert, ImageHelper.ArrowColour.BlueBorderInverted), ContentBrush.Normal).Opacity = textAlpha;
                        movements.Add(new int[] { tilesIndexItem, i });
                    }
                }
            }

            for (int i = 0; i < tiles.Count; i++)
            {
                if (initialSetup[i] != '.')
                {
                    BoardTile tile = tiles[i];
                    if (basketMovedTo[i] == -1)
                    {
                        tile.SetBackgroundItem2(BoardTileContentType.Image, null, picnicBasket, ContentBrush.Normal, FillShape.Circle, 1f);
                        tile.SetTextEditableValue(initialSetup[i].ToString(), ContentBrush.Subtle);
                    }
                    else
                    {
                        tile.SetBackgroundItem2(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal);
                        // Text is only cleared when no other basket landed on this start tile.
                        if (WhatBasketsHaveMovedOnThisTile(i).Count == 0)
                        {
                            tile.SetTextEditableValue("", ContentBrush.Subtle);
                        }
                       
                    }
                }
            }

            Bitmap drawingBitmap = Bitmap.CreateBitmap(MiddleBarView.Frame.Width, MiddleBarView.Frame.Height, Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(drawingBitmap);

            lawn.SetBounds(0, 0, MiddleBarView.Frame.Width, MiddleBarView.Frame.Height);
            lawn.Draw(canvas);

            foreach (int[] item in movements)
            {
                BoardTile tileStart = tiles[item[0]];
                BoardTile tileEnd = tiles[item[1]];

                Point position1 = tileStart.Center;
                Point position2 = tileEnd.Center;
                canvas.DrawLine(position1.X, position1.Y, position2.X, position2.Y, drawPaint);
                int rad = SizeHelper.ValueOf(dotRadius);
                canvas.DrawCircle(position1.X, position1.Y, rad, fillPaint);
                canvas.DrawCircle(position2.X, position2.Y, rad, fillPaint);
                canvas.DrawCircle(tileStart.Center.X, tileStart.Center.Y, rad, fillPaint);
                canvas.DrawCircle(tileEnd.Center.X, tileEnd.Center.Y, rad, fillPaint);                
            }
            
            CustomImageView imageView = SetBackgroundImage(drawingBitmap);
            MiddleBarView.SendToBack(imageView);
        }

        /// <summary>
        /// An empty solution string never counts as solved. A tile with no arriving basket must
        /// hold '.' in the solution, and a tile with arrivals must hold the setup character of
        /// every basket that landed there. So a start tile whose basket stayed put passes only
        /// where the solution has '.'. The check stops at the first mismatch and highlights it when
        /// asked.
        /// </summary>
        protected override bool CheckSolution(bool highlightError)
        {
            if (string.IsNullOrEmpty(solutionString))
            {
                return false;
            }

            for (int i = 0; i < boardSize * boardSize; i++)
            {
                List<int> tilesIndex = WhatBasketsHaveMovedOnThisTile(i);
                if (tilesIndex.Count == 0)
                {
                    char basketNumber = '.';
                    if (solutionString[i] != basketNumber)
                    {
                        if (highlightError)
                        {
                            HighlightError(tiles[i]);
                        }
                        return false;
                    }
                }
                else
                {
                    foreach (int tilesIndexItem in tilesIndex)
                    {
                        char basketNumber = initialSetup[tilesIndexItem];
                        if (solutionString[i] != basketNumber)
                        {
                            if (highlightError)
                            {
                                HighlightError(tiles[i]);
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When the solution wants '.' here, a basket wrongly landed on this tile. It is sent back
        /// with MoveBackPicnicBasket and its start tile blinks; if that call returns null, an alert
        /// is shown instead. Otherwise the tile briefly shows the solution character in the accent
        /// brush and gets its old text back when the blink ends.
        /// </summary>
        protected override void HighlightError(BoardTile tile)
        {
            tile.SelectContentType(BoardTileContentType.TextEditable);

            BoardTile targetTile = tile;
            if (solutionString[tile.Index] == '.')
            {
                targetTile = MoveBackPicnicBasket(tile);
                if (targetTile == null)
                {
                    Helpers.ShowAlert(this, "ERROR moving back basket");
                    return;
                }
                targetTile.Blink(BlinkType.Opacity);
            }
            else
            {
                string oldValue = tile.GetCurrentEditableTextValue();
                tile.SetTextEditableValue(solutionString[targetTile.Index].ToString(), ContentBrush.Accent);
                tile.Blink(BlinkType.Opacity, null, () =>
                {
                    tile.SetTextEditableValue(oldValue);
                });
            }                        
        }

        /// <summary>
        /// Base disposal runs first, then the two paints and the lawn drawable created in
        /// SetupBoard are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            drawPaint.Dispose();
            fillPaint.Dispose();
            lawn.Dispose();
        }
    }
}

/*
 * Runs a border-path board in which the player splits the grid into regions, and regions that
 * qualify as planks are drawn as wood. FillPlanks rebuilds that artwork from the current borders:
 * it asks RegionHelper for the border layout and the list of regions, paints each three-cell
 * region that contains a given cell with horizontal or vertical wood, and resets the background of
 * every other region. It is called after load, after each border tap, after undo and restart, and
 * after an error highlight, so the wood follows the current borders.
 */
using System;
using System.Collections.Generic;

namespace LogicGames3
{
    [Android.App.Activity]
    public class MubunanbaBoardPage : BorderPathBaseBoardPage
    {
        /// <summary>
        /// woodV is used for planks that lie in one column, and woodH for all others.
        /// </summary>
        private string woodH = "Images/TileContent/wood horizontal.jpg";
        private string woodV = "Images/TileContent/wood vertical.jpg";

        public MubunanbaBoardPage() : base(GameType.Mubunanba)
        {
            allowBoardBorderTaps = false;
            // Undo and restart change borders without a tap, so the planks are repainted after
            // them as well.
            UndoFired += PlanksBoardPage_UndoFired;
            RestartFired += PlanksBoardPage_RestartFired;
        }

        protected override void OnPuzzleLoadCompleted()
        {
            base.OnPuzzleLoadCompleted();
            // Runs after the base load so the region search sees the loaded borders.
            FillPlanks();
        }

        private void PlanksBoardPage_UndoFired(object sender, EventArgs e)
        {
            FillPlanks();
        }

        private void PlanksBoardPage_RestartFired(object sender, EventArgs e)
        {
            FillPlanks();
        }

        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];

            tileWidth = MiddleBarView.Frame.Width / boardSize;

            SetupBoardGrid(boardSize, 0);

            int tileIndex = 0;
            BoardTile _tile = null;

            for (int r = 0; r < boardSize; r++)
            {
                for (int c = 0; c < boardSize; c++)
                {
                    _tile = CreateBoardTile(tileIndex);
                    AddTileToBoardGrid(_tile, r, c);
                    tileIndex++;
                }
            }
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BorderPathBoardTile _tile = new BorderPathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.6f);
            _tile.BorderTapped += tile_BorderTapped;
            // Added after tile_BorderTapped, so the planks are repainted from the updated borders.
            // Invoking a bool-returning event with two handlers yields the last handler's result,
            // which here is always true.
            _tile.BorderTapped += plankTile_BorderTapped;

            _tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
            _tile.SetBorder(TileBorders.MinTileBorders);

            if (initialSetup[tileIndex] != '.')
            {
                _tile.SetBackgroundItem2(BoardTileContentType.Image, null, "Images/TileContent/nail_head.png", ContentBrush.Normal, FillShape.Square, 1f).Opacity = 0.5f;
                // Given cells show a half-transparent nail head with the white clue text above it.
                _tile.SetBackgroundItem3(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.White, FillShape.Square, 1f);
            }
            tiles.Add(_tile);
            return _tile;
        }

        protected bool plankTile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
        {
            FillPlanks();
            return true;
        }

        protected override bool CheckSolution(bool highlightError)
        {
            if (string.IsNullOrEmpty(solutionString)) { return false; }

            for (int i = 0; i < boardSize * boardSize; i++)
            {
                BorderPathBoardTile tile = (BorderPathBoardTile)tiles[i];
                int _solutionValue = ParseCharEsa(solutionString[i], 'Z');

                if (_solutionValue != (int)tile.MarkedBorderPath)
                {
                    if (highlightError)
                    {
                        HighlightError(tile);
                        // Called after HighlightError so the planks match the border it restored.
                        FillPlanks();
                    }
                    return false;
                }
            }
            return true;
        }

        void FillPlanks()
        {
            String layout = RegionHelper.GetBorderLayout(tiles.ToArray());
            // Each region is an array of tile indexes, which address both tiles and initialSetup.
            List<int[]> regionList = RegionHelper.FindRegionsList(layout, boardSize);

            foreach (int[] regionArray in regionList)
            {
                bool isPlank = false;

                // Only regions of exactly three cells can be planks, and only if at least one of
                // those cells is given.
                if (regionArray.Length == 3)
                {
                    for (int r = 0; r < 3; r++)
                    {
                        if (initialSetup[regionArray[r]] != '.')
                        {
                            isPlank = true;
                            break;
                        }
                    }
                }

                if (isPlank)
                {
                    // A plank in one column is vertical.
                    string wood = regionArray[0] % boardSize == regionArray[1] % boardSize && regionArray[1] % boardSize == regionArray[2] % boardSize ? woodV : woodH;
                    // Example with boardSize 5: cells 2, 7 and 12 all fall in column 2 and get
                    // woodV, while 6, 7 and 8 get woodH. All three tiles get the same image in the
                    // first background slot.
                    for (int r = 0; r < 3; r++)
                    {
                        tiles[regionArray[r]].SetBackgroundItem(BoardTileContentType.Image, null, wood, ContentBrush.Normal, FillShape.Square, 1f, true);
                    }
                }
                else
                {
                    for (int r = 0; r < regionArray.Length; r++)
                    {
                        // Regions that are not planks lose any wood left from an earlier layout.
                        tiles[regionArray[r]].SetBackgroundItem(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f, true);
                    }
                }
            }
        }
    }
}

/*
 * Runs a board whose playable cells each cycle through six branch images, while given cells show
 * their symbol as fixed text and can take an empty-circle marker. branchPositionLetter links the
 * solution characters to those images: its order matches the order the images are added after
 * EmptyUndefined, so content index k shows the branch for branchPositionLetter[k - 1].
 * CheckSolution tests only cells whose solution character is in that array, and HighlightError
 * uses the same offset to set the expected image. Once the puzzle is solved, every other cell is
 * labelled with its solution character.
 */
using Android.Graphics;
using System;
using System.Linq;

namespace LogicGames3
{
    [Android.App.Activity]
    public class HukuwallBoardPage : BaseBoardPage
    {
        /// <summary>
        /// The order is '|' vertical, '-' horizontal, '&lt;' left, '&gt;' right, '^' up, 'v' down,
        /// the same order as the images added in CreateBoardTile.
        /// </summary>
        char[] branchPositionLetter = { '|', '-', '<', '>', '^', 'v' };

        public HukuwallBoardPage() : base(GameType.Hukuwall, " │─├┤┬┴►▲▼◄←↑→↓↔↕?")
        {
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
            // Subscribed only after the tiles exist, since the handler walks tiles.
            PuzzleSolved += HukuwallBoardPage_PuzzleSolved;
        }

        private void HukuwallBoardPage_PuzzleSolved(object sender, EventArgs e)
        {
            foreach (BoardTile tile in tiles)
            {
                // Cells whose solution is a branch already show it; the rest get their solution
                // character as subtle background text.
                if (!branchPositionLetter.Contains(solutionString[tile.Index]))
                {
                    tile.SetBackgroundItem(BoardTileContentType.TextFixed, solutionString[tile.Index].ToString(), null, ContentBrush.Subtle, FillShape.Square, 1f, true);
                }
            }
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BoardTile _tile = new BoardTile(this, tileWidth, tileIndex);

            char boardSymbol = initialSetup[tileIndex];

            // Content order for playable cells is 0 EmptyUndefined, 1 to 6 the branch images, 7
            // Note.
            if (boardSymbol == '.') //'.' denotes a tile to be solved
            {
                _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_vertical.png", ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_horizontal.png", ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_left.png", ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_right.png", ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_up.png", ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/branch_down.png", ContentBrush.Normal, FillShape.Square, 1f);

                _tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

                _tile.Tapped += tile_Tapped;
                _tile.Held += tile_Held;
            }
            else
            {
                _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                // A given cell can be toggled between EmptyUndefined and an empty circle while its
                // symbol stays in the background; it has no Held handler.
                _tile.AddPossibleContent(BoardTileContentType.FullSure, null, null, ContentBrush.Subtle, FillShape.EmptyCircle, 1f);
                _tile.SetBackgroundItem(BoardTileContentType.TextFixed, boardSymbol.ToString(), null, ContentBrush.Subtle, FillShape.Square, 1f, true);
                _tile.Tapped += tile_Tapped;
            }
            tiles.Add(_tile);
            return _tile;
        }

        protected override bool CheckSolution(bool highlightError)
        {
            for (int i = 0; i < boardSize * boardSize; i++)
            {
                // Cells whose solution character is not a branch letter are not checked at all.
                if (branchPositionLetter.Contains(solutionString[i]))
                {
                    BoardTile tile = tiles[i];

                    if (tile.CurrentContentType == BoardTileContentType.Image)
                    {
                        int contentIndex = tile.ContentIndex;
                        // The Image test above keeps contentIndex between 1 and 6 here, e.g.
                        // ContentIndex 3 gives '<', matching branch_left.png.
                        char currentPositionChar = branchPositionLetter[contentIndex - 1];

                        if (solutionString[i] != currentPositionChar)
                        {
                            if (highlightError)
                            {
                                HighlightError(tile);
                            }
                            return false;
                        }
                    }
                    else
                    {
                        // An empty, noted or otherwise non-image cell where a branch is expected
                        // fails.
                        if (highlightError)
                        {
                            HighlightError(tile);
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        protected override void HighlightError(BoardTile tile)
        {
            TileStatus blockerTileStatus;
            // pathTileStatus is created from the tile before ContentIndex changes, then passed
            // along with the tile to the TileStatus that goes into puzzleStatus.
            TileStatus pathTileStatus = new TileStatus(tile);

            // Example: a solution 'v' sits at array index 5, so ContentIndex becomes 6, which is
            // branch_down.png.
            tile.ContentIndex = Array.IndexOf(branchPositionLetter, solutionString[tile.Index]) + 1;
            blockerTileStatus = new TileStatus(tile, pathTileStatus);

            puzzleStatus.Add(blockerTileStatus);
            tile.Blink(BlinkType.Opacity);
        }
    }
}

/*
 * Builds a border-path board whose size comes from ParseOddSize, so rows and columns may differ,
 * and whose clues sit on the grid's corner points rather than in cells. initialSetup therefore
 * holds (RowCount + 1) * (ColumnCount + 1) characters, read row by row over the corners, and each
 * non-'.' corner gets a filled ellipse centred on it. Border taps go through
 * enclosureTile_BorderTapped, which runs the shared handler and then FillEnclosures;
 * HighlightError adds the same call after the base highlight.
 */
using Android.Graphics;

namespace LogicGames3
{
    [Android.App.Activity]
    public class MitiBoardPage : BorderPathBaseBoardPage
    {
        public MitiBoardPage() : base(GameType.Miti)
        {
            allowBoardBorderTaps = false;
        }

        protected override void OnPuzzleLoadCompleted()
        {
            base.OnPuzzleLoadCompleted();
        }

        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];
            // Must run before the loops below, which size the board from RowCount and ColumnCount.
            ParseOddSize(puzzleDetails[4]);

            tileWidth = MiddleBarView.Frame.Width / boardSize;

            SetupBoardGrid(boardSize, 0);

            int tileIndex = 0;
            BoardTile _tile = null;

            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    _tile = CreateBoardTile(tileIndex);
                    AddTileToBoardGrid(_tile, r, c);
                    tileIndex++;
                }
            }

            float tileFrameLocation = tileWidth / 40f;
            float ellipseSize;

            // Dots grow relative to the tile as the board gets bigger: below 5 they are a fifth of
            // the tile, at 5 or 6 a quarter, and from 7 up a third.
            if (boardSize < 5)
            {
                ellipseSize = tileWidth / 5f;
            }
            else if (boardSize < 7)
            {
                ellipseSize = tileWidth / 4f;
            }
            else
            {
                ellipseSize = tileWidth / 3f;
            }

            int tileIndexNumbered = 0;

            for (int r = 0; r < RowCount + 1; r++)
            {
                for (int c = 0; c < ColumnCount + 1; c++)
                {
                    // Characters are read over corners, so a 5 by 5 board consumes 36 of them.
                    char number = initialSetup[tileIndexNumbered++];

                    if (number != '.')
                    {
                        Ellipse ellipse = new Ellipse(this, "", AppDelegate.ForegroundBrush, AppDelegate.ForegroundBrush, AppDelegate.ForegroundBrush);
                        // The frame is centred on corner (c, r): with tileWidth 100 and
                        // ellipseSize 25, corner (2, 1) gives a 25-pixel square at x 175, y 75.
                        ellipse.Frame = new System.Drawing.Rectangle((int)((c * tileWidth) - (ellipseSize / 2)), (int)((r * tileWidth) - (ellipseSize / 2)), (int)ellipseSize, (int)ellipseSize);
                        MiddleBarView.AddView(ellipse);
                    }
                }
            }
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BorderPathBoardTile _tile = new BorderPathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.6f);
            _tile.BorderTapped += enclosureTile_BorderTapped;
            _tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
            _tile.SetBorder(TileBorders.MinTileBorders);

            tiles.Add(_tile);
            return _tile;
        }

        protected override void HighlightError(BoardTile tile)
        {
            base.HighlightError(tile);
            FillEnclosures();
        }

        public bool enclosureTile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
        {
            // The shared handler runs first so FillEnclosures sees the updated borders, and its
            // result is passed back unchanged.
            bool handled = tile_BorderTapped(sender, tapPosition);
            FillEnclosures();
            return handled;
        }

        void FillEnclosures()
        {
        }
    }
}

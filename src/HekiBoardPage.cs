/*
 * Builds a square board of border-path tiles whose borders the player marks, with the given clue
 * characters shown as fixed background text. CheckSolution walks every tile and compares the
 * tile's MarkedBorderPath, read as an int, with the value ParseCharEsa gives for the same position
 * of solutionString, stopping at the first mismatch; error highlighting comes from the base page.
 */
using Android.Graphics;

namespace LogicGames3
{
    [Android.App.Activity]
    public class HekiBoardPage : BorderPathBaseBoardPage
    {
        public HekiBoardPage() : base(GameType.Heki)
        {
            // Set in the constructor so it is in place before the board is built.
            allowBoardBorderTaps = false;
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
            _tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
            // Each tile starts from TileBorders.MinTileBorders before any clue is added;
            // RestoreBorderTriggered is wired before that.
            _tile.SetBorder(TileBorders.MinTileBorders);

            if (initialSetup[tileIndex] != '.')
            {
                _tile.SetBackgroundItem(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.Normal, FillShape.Square, 1f, true);
            }

            _tile.BorderTapped += tile_BorderTapped;

            tiles.Add(_tile);
            return _tile;
        }

        protected override bool CheckSolution(bool highlightError)
        {
            // With no solution string nothing can be compared, so the board never counts as
            // solved.
            if (string.IsNullOrEmpty(solutionString)) { return false; }

            // Tiles are indexed row-major, so i addresses both tiles and solutionString; a single
            // differing tile ends the check.
            for (int i = 0; i < RowCount * ColumnCount; i++)
            {
                BorderPathBoardTile tile = (BorderPathBoardTile)tiles[i];
                int _solutionValue = ParseCharEsa(solutionString[i], 'Z');

                // MarkedBorderPath is cast to int so it can be compared with the parsed solution
                // value.
                int tileMarkedBorder = (int)tile.MarkedBorderPath;

                if (_solutionValue != tileMarkedBorder)
                {
                    if (highlightError)
                    {
                        HighlightError(tile);
                    }
                    return false;
                }
            }
            return true;
        }
    }
}

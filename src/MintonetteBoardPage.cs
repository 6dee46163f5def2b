/*
 * Builds a square board of line-path tiles and marks each given cell with a circle outline and its
 * character. Solution checking and error display come from LinePathBaseBoardPage, since neither is
 * overridden here.
 */
using Android.Graphics;
using System.Xml.Serialization;

namespace LogicGames3
{
    [Android.App.Activity]
    public class MintonetteBoardPage : LinePathBaseBoardPage
    {
        public MintonetteBoardPage() : base(GameType.Mintonette)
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
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            LinePathBoardTile _tile = new LinePathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.8f, 14f);
            // Both handlers are wired before the starting borders are set.
            _tile.BorderTapped += tile_BorderTapped;
            _tile.RestoreStatusTriggered += tile_RestoreStatusTriggered;
            _tile.SetBorder(TileBorders.MinTileBorders);

            if (initialSetup[tileIndex] != '.')
            {
                // The outline uses Muted2 in the light theme and Muted1 otherwise; the clue
                // character is then layered in the second background slot so it is drawn with the
                // circle.
                _tile.SetBackgroundItem(BoardTileContentType.FullSure, null, null, LightTheme ? ContentBrush.Muted2 : ContentBrush.Muted1, FillShape.EmptyCircle, 1f, true);
                _tile.SetBackgroundItem2(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.Normal, FillShape.Square, 1f);
            }

            tiles.Add(_tile);
            return _tile;
        }
    }
}

/*
 * Sets up a border-marking board on BorderPathBaseBoardPage where tiles whose setup character is
 * C, T, S or R show a matching shape image. Grid size comes from ParseOddSize on puzzleDetails[4],
 * and taps on the outer board border are turned off. CheckSolution compares each tile's
 * MarkedBorderPath with the solution. FillPlanks is called after load, undo, restart, each border
 * tap and a highlighted failed check.
 */
using System;
using Android.App;
using Android.Graphics;

namespace LogicGames3
{
    [Activity]
    public class TetoronBoardPage : BorderPathBaseBoardPage
    {
        public TetoronBoardPage()
            : base(GameType.Tetoron, null)
        {
            allowBoardBorderTaps = false;
            UndoFired += PlanksBoardPage_UndoFired;
            RestartFired += PlanksBoardPage_RestartFired;
        }

        protected override void OnPuzzleLoadCompleted()
        {
            base.OnPuzzleLoadCompleted();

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

        /// <summary>
        /// letters and shapeImages pair by position, so a 'T' setup character picks the second
        /// image.
        /// </summary>
        char[] letters = new char[] { 'C', 'T', 'S', 'R' };
        string[] shapeImages = new string[] { @"Images/TileContent/bullet_ball_red.png", @"Images/TileContent/bullet_triangle_yellow_flat.png", @"Images/TileContent/bullet_square_green.png", @"Images/TileContent/bullet_rhombus_blue.png" };

        string woodH = "Images/TileContent/wood horizontal.jpg";
        string woodV = "Images/TileContent/wood vertical.jpg";
        /// <summary>
        /// ParseOddSize runs before SetupBoardGrid and the tile loop, which read ColumnCount and
        /// RowCount. Each tile's index is row times ColumnCount plus column.
        /// </summary>
        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup]; 
            solutionString = puzzleDetails[PuzzleAttribs.Solution];
            
            ParseOddSize(puzzleDetails[4]);

            tileWidth = ((float)MiddleBarView.Frame.Width / boardSize) ;
            SetupBoardGrid(ColumnCount, RowCount);

            int counter = 0;
            BoardTile tile = null;
            for (int row = 0; row < RowCount; row++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    tile = CreateBoardTile(counter);
                    AddTileToBoardGrid(tile, row, c);
                    counter++;
                }
            }

            DrawOuterBorder(true);
        }

        /// <summary>
        /// Each tile starts with TileBorders.MinTileBorders and subscribes both the base border
        /// handler and plankTile_BorderTapped. A setup character not in letters gives index -1 and
        /// no image.
        /// </summary>
        protected override BoardTile CreateBoardTile(int tileIndex)
        {            
            BorderPathBoardTile tile = new BorderPathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.6f);
            tile.BorderTapped += tile_BorderTapped;
            tile.BorderTapped += plankTile_BorderTapped;
            tile.RestoreBorderTriggered += tile_RestoreBorderTriggered;
            tile.SetBorder(TileBorders.MinTileBorders);

            int imageIndex = Array.IndexOf(letters, initialSetup[tileIndex]);

            if (imageIndex != -1)
            {
                string imagePath = shapeImages[imageIndex];                
                tile.SetBackgroundItem2(BoardTileContentType.Image, null, imagePath, ContentBrush.Normal);
            }

            tiles.Add(tile);
            return tile;
        }

        protected bool plankTile_BorderTapped(BorderPathBoardTile sender, TileSide tapPosition)
        {
            FillPlanks();
            return true;
        }

        /// <summary>
        /// An empty solution string never counts as solved. Each solution character is parsed to a
        /// number that must equal the tile's MarkedBorderPath cast to int, so a character parsing
        /// to 5 needs a MarkedBorderPath of value 5. The first mismatch ends the check.
        /// </summary>
        protected override bool CheckSolution(bool highlightError)
        {
            if (string.IsNullOrEmpty(solutionString))
            {
                return false;
            }

            for (int i = 0; i < RowCount * ColumnCount; i++)
            {
                BorderPathBoardTile tile = (BorderPathBoardTile)(tiles[i]);
                int n = BaseBoardPage.ParseCharEsa(solutionString[i], 'Z');
                if (n != (int)(tile.MarkedBorderPath))
                {
                    if (highlightError)
                    {
                        HighlightError(tile);
                        FillPlanks();
                    }
                    return false;
                }
            }
            return true;
        }

        private void FillPlanks()
        {            
        }
    }
}

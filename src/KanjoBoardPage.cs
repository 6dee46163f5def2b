/*
 * Runs a pipe-laying board built from three strings in puzzleDetails: numbers holds the number
 * clues, initialSetup the given pipes, and solutionString the answer, all read row-major by tile
 * index. Playable cells cycle through EmptyUndefined, the seven pipe images and Note. Given cells
 * show their pipe fixed with a dot behind it, and any cell can also carry a number drawn over a
 * grey ball. pipeTileTypes lines up with pipeImages, so the pipe at array position p appears at
 * content index p + 1, which CheckSolution and HighlightError both rely on.
 */
using Android.Graphics;
using System;

namespace LogicGames3
{
    [Android.App.Activity]
    public class KanjoBoardPage : BaseBoardPage
    {
        /// <summary>
        /// Set in SetupBoard and read in CreateBoardTile, so SetupBoard has to run first.
        /// </summary>
        string numbers = null;
        /// <summary>
        /// This order fixes the content indexes of playable tiles and must stay in step with
        /// pipeTileTypes.
        /// </summary>
        string[] pipeImages = { "pipe_1.png", "pipe_2.png", "pipe_3.png", "pipe_4.png",
                                "pipe_horizontal.png", "pipe_vertical.png", "pipe_cross.png"};
        char[] pipeTileTypes = { '1', '2', '3', '4', '-', '|', '+' };

        public KanjoBoardPage() : base(GameType.Kanjo, " •┌┐└┘│─+?")
        {
        }

        protected override void SetupBoard()
        {
            // Fixed positions 2, 3 and 4 are read here, rather than the PuzzleAttribs names the
            // other pages use.
            numbers = puzzleDetails[2];
            initialSetup = puzzleDetails[3];
            solutionString = puzzleDetails[4];

            tileWidth = MiddleBarView.Frame.Width / boardSize - 0.1f;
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
            BoardTile _tile = new BoardTile(this, tileWidth, tileIndex);

            char boardSymbol = initialSetup[tileIndex];
            if (boardSymbol == '.') //'.' denotes a tile to be solved
            {
                _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                for (int i = 0; i < pipeImages.Length; i++)
                {
                    _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/" + pipeImages[i], ContentBrush.Normal, FillShape.Square, 0.8f);
                }
                _tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

                _tile.Tapped += tile_Tapped;
                _tile.Held += tile_Held;
            }
            else
            {
                // The given digit picks pipeImages[digit - 1], e.g. '5' gives pipe_horizontal.png
                // and '7' gives pipe_cross.png; a given tile has only that one content.
                int tileNumber = Int32.Parse(boardSymbol.ToString());

                _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/" + pipeImages[tileNumber - 1], ContentBrush.Normal, FillShape.Square, 0.8f);
                _tile.CycleContent();

                _tile.SetBackgroundItem(BoardTileContentType.TextFixed, "●", null, ContentBrush.Subtle, FillShape.Square, 1f, true);
                // The dot is flagged as a background notation rather than shown as a value.
                _tile.BackgroundTextAsNotation = true;
            }

            // Clue numbers are placed independently of whether the cell is given or playable.
            if (numbers[tileIndex] != '.')
            {
                _tile.SetForegroundItemOnTop(BoardTileContentType.Image, null, "Images/TileContent/bullet_ball_glass_grey.png", ContentBrush.Normal, FillShape.Square, 1f);
                BoardTileContent tileContent = _tile.SetForegroundItemOnTop2(BoardTileContentType.TextFixed, Helpers.ParseCharEsa(numbers[tileIndex], 'Z').ToString(), null, ContentBrush.Black, FillShape.Square, 1f);
                tileContent.TextScaling = 0.5f;
                // The number is drawn at half text size and raised by a fifth of the tile width,
                // e.g. 20 units on a 100-wide tile.
                tileContent.TextOffset = new System.Drawing.PointF(0, -(tileWidth / 5));
            }
            tiles.Add(_tile);
            return _tile;
        }

        protected override bool CheckSolution(bool highlightError)
        {
            for (int i = 0; i < boardSize * boardSize; i++)
            {
                BoardTile tile = tiles[i];

                // Given pipes are not checked.
                if (initialSetup[i] == '.')
                {
                    if (tile.CurrentContentType == BoardTileContentType.Image)
                    {
                        // Example: solution '|' has pipeIndex 5, so the tile must be at content
                        // index 6, which is pipe_vertical.png.
                        int pipeIndex = Array.IndexOf(pipeTileTypes, solutionString[i]);
                        // Content index 0 is EmptyUndefined, so the pipe at array position
                        // pipeIndex sits at content index pipeIndex + 1.
                        if (tile.ContentIndex != (pipeIndex + 1))
                        {
                            // solution not correct
                            if (highlightError)
                            {
                                HighlightError(tile);
                            }
                            return false;
                        }
                    }
                    else
                    {
                        // solution not correct
                        if (highlightError)
                        {
                            HighlightError(tile);
                        }
                        return false;
                    }
                }
            }
            // the solution is correct
            return true;
        }
        protected override void HighlightError(BoardTile tile)
        {
            TileStatus blockerTileStatus;
            // Created before ContentIndex is changed, then passed with the tile into the
            // TileStatus that puzzleStatus stores.
            TileStatus pathTileStatus = new TileStatus(tile);

            //the index of a character in pipeTileTypes is the same as the position in the pipeImages list,
            //but one less.
            int contentIndex = Array.IndexOf(pipeTileTypes, solutionString[tile.Index]) + 1;

            tile.ContentIndex = contentIndex;

            blockerTileStatus = new TileStatus(tile, pathTileStatus);

            puzzleStatus.Add(blockerTileStatus);
            tile.Blink(BlinkType.Opacity);
        }
    }
}

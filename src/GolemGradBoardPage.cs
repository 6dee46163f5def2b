/*
 * Builds and checks a square shading board. SetupBoard reads the start and solution strings from
 * puzzleDetails, then calls CreateBoardTile for each cell in row-major order, so a tile's Index
 * equals r * boardSize + c and matches its position in both strings and in tiles. Each character
 * of initialSetup decides how a tile behaves: '.' cells are playable, '*' cells get a fixed
 * empty-circle foreground, and any other character becomes fixed text. CheckSolution compares only
 * the playable cells against solutionString, where '#' requires FullSure and '.' forbids it. On
 * the first mismatch, HighlightError forces the expected state, records it in puzzleStatus and
 * blinks the tile.
 */
using Android.Graphics;
using System;
using System.Xml.Serialization;

namespace LogicGames3
{
    [Android.App.Activity]
    public class GolemGradBoardPage : BaseBoardPage
    {
        /// <summary>
        /// The symbol string is handed to the base page unchanged; nothing in this class reads it.
        /// </summary>
        public GolemGradBoardPage() : base(GameType.GolemGrad, " •█1234567890?")
        {
        }

        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];

            // Subtracting 0.1 makes the boardSize tiles add up to slightly less than the frame
            // width, e.g. a 600-wide frame with boardSize 6 gives 99.9 per tile and 599.4 in all.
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

            // The image is sent to the back after the tiles were added, so the tiles draw over it
            // at 55% alpha.
            CustomImageView _backgroundImage = SetBackgroundImage("backgrounds/snakeskin.jpg");
            _backgroundImage.Alpha = 0.55f;
            MiddleBarView.SendToBack(_backgroundImage);
        }

        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BoardTile _tile = new BoardTile(this, tileWidth, tileIndex);

            if (initialSetup[tileIndex] == '.') //'.' denotes a tile to be solved, it's gonna have a full sure or empty sure type tile option.
            {
                // Possible contents are stored in the order they are added, with EmptyUndefined
                // first; AppDelegate.InvertTapOrder only swaps whether FullSure or EmptySure comes
                // second, and Note is added last either way.
                BoardTileContent _content = _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);

                if (AppDelegate.InvertTapOrder)
                {
                    // FullSure gets 0f in its final argument where the other contents get 1f;
                    // together with Tile_ContentChanged making the background transparent for
                    // FullSure, the tile lets what lies behind it show through.
                    _content = _tile.AddPossibleContent(BoardTileContentType.FullSure, null, null, ContentBrush.Normal, FillShape.Square, 0f);
                    _content = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                }
                else
                {
                    _content = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                    _content = _tile.AddPossibleContent(BoardTileContentType.FullSure, null, null, ContentBrush.Normal, FillShape.Square, 0f);
                }
                _content = _tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

                // Only playable tiles subscribe to ContentChanged, so only they switch background
                // with their state; they also get Held, which '*' tiles do not.
                _tile.ContentChanged += Tile_ContentChanged;
                _tile.Tapped += tile_Tapped;
                _tile.Held += tile_Held;
            }
            else if (initialSetup[tileIndex] != '*')
            {
                // Text Value Fixed
                _tile.AddPossibleContent(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.Subtle, FillShape.Square, 0.9f);

                // Default is now the Text (Value) Fixed Item.
                _tile.CycleContent();
            }
            else
            {
                // A '*' tile keeps its FullSure marker as a foreground item on top, while its own
                // contents are only the two empty states; its background is transparent from the
                // start.
                _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                _tile.SetForegroundItemOnTop(BoardTileContentType.FullSure, null, null, ContentBrush.Normal, FillShape.EmptyCircle, 1f);

                _tile.SetBackground(Color.Transparent);
                _tile.Tapped += tile_Tapped;
            }

            tiles.Add(_tile);
            return _tile;
        }
        /// <summary>
        /// Runs whenever a playable tile's content changes: FullSure clears the background, and any
        /// other state, Note included, restores ContentBrush.Background.
        /// </summary>
        private void Tile_ContentChanged(object sender, EventArgs e) //To show a "not-solid" tile as behind the blobs (to simulate a hole)
        {
            BoardTile _tile = (BoardTile)sender;
            if (_tile.CurrentContentType == BoardTileContentType.FullSure)
            {
                _tile.SetBackground(Color.Transparent);
            }
            else
            {
                _tile.SetBackground(ContentBrush.Background);
            }
        }

        protected override bool CheckSolution(bool highlightError)
        {
            for (int i = 0; i < boardSize * boardSize; i++)
            {
                BoardTile tile = tiles[i];
                // Only playable cells are compared; given and '*' cells are skipped whatever the
                // solution holds there.
                if (initialSetup[i] == '.')
                {
                    // The two tests cover '.' and '#' only, so a playable cell whose solution
                    // character is anything else passes with any content. The loop returns at the
                    // first failing cell, so at most one tile is highlighted per call.
                    if (solutionString[i] == '.' && tile.CurrentContentType == BoardTileContentType.FullSure)
                    {
                        if (highlightError)
                        {
                            HighlightError(tile);
                        }
                        return false;
                    }
                    if (solutionString[i] == '#' && tile.CurrentContentType != BoardTileContentType.FullSure)
                    {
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
            // The tile is moved to the state the solution expects, and the TileStatus returned by
            // the select call is appended to puzzleStatus before the blink.
            if (solutionString[tile.Index] == '#')
            {
                // selects the FullSure option
                blockerTileStatus = tile.SelectFullShape(FillShape.Square);
            }
            else
            {
                // selects the EmptySure option.
                blockerTileStatus = tile.SelectEmptySure();
            }
            puzzleStatus.Add(blockerTileStatus);
            tile.Blink(BlinkType.Opacity);
        }
    }
}

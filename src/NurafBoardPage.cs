/*
 * Runs a board of walls and grass in which every cell is playable and given numbers sit beneath
 * the cell's content. The board may be rectangular: when puzzleDetails[4] is present, ParseOddSize
 * sets the row and column counts, and the tiles are laid out row-major over them. Each tile starts
 * on a grass background; Tile_ContentChanged swaps it for an empty background while the wall image
 * is chosen and restores the grass otherwise. CheckSolution treats the wall image as the filled
 * state, with '#' in the solution requiring it and '.' forbidding it.
 */
using Android.Graphics;
using Android.Views;
using System;

namespace LogicGames3
{
    [Android.App.Activity]
    public class NurafBoardPage : BaseBoardPage
    {
        /// <summary>
        /// Applied to the grass background both at creation and whenever Tile_ContentChanged
        /// restores it.
        /// </summary>
        const float grassOpacity = 0.8f;
        /// <summary>
        /// Passed in the final argument of the wall image content.
        /// </summary>
        const float wallOpacity = 0.7f;

        private string bordersLayout = "";

        public NurafBoardPage() : base(GameType.Nuraf, " •█1234567890?")
        {
        }

        protected override void OnPuzzleLoadCompleted()
        {
            base.OnPuzzleLoadCompleted();
        }

        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];

            // ParseOddSize is called only when the entry holds text; otherwise RowCount and
            // ColumnCount keep whatever values they already have.
            if (!string.IsNullOrEmpty(puzzleDetails[4]))
            {
                ParseOddSize(puzzleDetails[4]);
            }

            // The tile width is still derived from boardSize, not from ColumnCount.
            tileWidth = MiddleBarView.Frame.Width / boardSize - 0.1f;
            SetupBoardGrid(ColumnCount, RowCount);

            int tileIndex = 0;
            BoardTile _tile;

            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < ColumnCount; c++)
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

            BoardTileContent tileContent;

            tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);
            // Grass goes into the first background slot of every tile before any state is chosen.
            tileContent = _tile.SetBackgroundItem(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square, 1f, true);
            tileContent.Opacity = grassOpacity;
            // The flag only swaps whether the wall or EmptySure follows EmptyUndefined; Note is
            // added last either way.
            if (AppDelegate.InvertTapOrder)
            {
                tileContent = _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/tower_wall2.png", ContentBrush.Normal, FillShape.Square, wallOpacity);
                tileContent.ImageZoom = 0.9f;

                tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
            }
            else
            {
                tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);

                tileContent = _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/tower_wall2.png", ContentBrush.Normal, FillShape.Square, wallOpacity);
                tileContent.ImageZoom = 0.9f;
            }
            tileContent = _tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

            if (initialSetup[tileIndex] != '.')
            {
                // The clue number goes into background slot 2, so the grass in slot 1 can be
                // swapped without touching it.
                _tile.SetBackgroundItem2(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.Subtle, FillShape.Square, 1f);
            }

            // Every tile gets ContentChanged, Tapped and Held, since none of them is fixed.
            _tile.ContentChanged += Tile_ContentChanged;

            _tile.Tapped += tile_Tapped;
            _tile.Held += tile_Held;

            tiles.Add(_tile);

            return _tile;
        }

        private void Tile_ContentChanged(object sender, EventArgs e)
        {
            BoardTile tile = (BoardTile)sender;
            // Image here means the wall, as it is the only Image among the possible contents.
            if (tile.CurrentContentType == BoardTileContentType.Image)
            {
                tile.SetBackgroundItem(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f, true);
            }
            else
            {
                BoardTileContent tileContent = tile.SetBackgroundItem(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square, 1f, true);
                tileContent.Opacity = grassOpacity;
            }
        }

        protected override bool CheckSolution(bool highlightError)
        {
            // The grid's row and column counts are used, so a rectangular board is covered tile by
            // tile.
            for (int i = 0; i < gridRowsCount * gridColumnsCount; i++)
            {
                BoardTile tile = tiles[i];
                if (solutionString[i] == '.' && tile.CurrentContentType == BoardTileContentType.Image)
                {
                    if (highlightError)
                    {
                        HighlightError(tile);
                    }
                    return false;
                }
                if (solutionString[i] == '#' && tile.CurrentContentType != BoardTileContentType.Image)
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

        protected override void HighlightError(BoardTile tile)
        {
            TileStatus blockerTileStatus;

            // A '#' cell is set to the wall through SelectImage, and any other cell to EmptySure.
            if (solutionString[tile.Index] == '#')
            {
                // selects the FullSure option
                blockerTileStatus = tile.SelectImage();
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

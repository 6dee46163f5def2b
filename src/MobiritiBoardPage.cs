/*
 * Runs a shading board where playable cells cycle through empty, sure-empty and a forest image,
 * while given cells show a white number on a sea circle. SetupBoard lays out the tiles row-major,
 * so tile i matches initialSetup[i] and solutionString[i]. CheckSolution treats the forest image
 * as the shaded state: '#' in the solution requires it and '.' forbids it. HighlightError sets the
 * expected state, records it and blinks the tile.
 */
using Android.Graphics;
using System;

namespace LogicGames3
{
    [Android.App.Activity]
    public class MobiritiBoardPage : BaseBoardPage
    {
        public MobiritiBoardPage() : base(GameType.Mobiriti, " •█1234567890?")
        {
        }

        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            solutionString = puzzleDetails[PuzzleAttribs.Solution];

            // The 0.1 trim keeps the row of tiles just under the frame width.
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

            if (initialSetup[tileIndex] == '.') //'.' denotes a tile to be solved
            {
                BoardTileContent tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 1f);

                // The flag only decides whether the forest image or EmptySure comes right after
                // EmptyUndefined; Note is added last either way.
                if (AppDelegate.InvertTapOrder)
                {
                    tileContent = _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square, 1f);
                    tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                }
                else
                {
                    tileContent = _tile.AddPossibleContent(BoardTileContentType.EmptySure, null, null, ContentBrush.Normal, FillShape.Square, 1f);
                    tileContent = _tile.AddPossibleContent(BoardTileContentType.Image, null, "Images/TileContent/forest_lighter.png", ContentBrush.Normal, FillShape.Square, 1f);
                }

                tileContent = _tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent, FillShape.Square, 1f);

                _tile.Tapped += tile_Tapped;
                _tile.Held += tile_Held;
            }
            else
            {
                // A given cell holds the number as its only possible content, with the sea circle
                // and an empty circle in background slots 2 and 3 beneath it.
                _tile.AddPossibleContent(BoardTileContentType.TextFixed, ParseCharEsa(initialSetup[tileIndex], 'Z').ToString(), null, ContentBrush.White, FillShape.Square, 0.8f);
                _tile.SetBackgroundItem2(BoardTileContentType.Image, null, "Images/TileContent/sea_circle.png", ContentBrush.Normal, FillShape.Square, 1f).Opacity = 0.8f;
                _tile.SetBackgroundItem3(BoardTileContentType.FullSure, null, null, ContentBrush.Normal, FillShape.EmptyCircle, 1f);

                _tile.CycleContent();
            }
            // Added for every tile, given or playable, in the first background slot at 60%
            // opacity.
            _tile.SetBackgroundItem(BoardTileContentType.Image, null, "Images/TileContent/earth_lighter.png", ContentBrush.Normal, FillShape.Square, 1f, true).Opacity = 0.6f;
            tiles.Add(_tile);
            return _tile;

        }

        protected override bool CheckSolution(bool highlightError)
        {
            // Every cell is checked, given ones included; a given cell's current content is fixed
            // text, so it fails only where its solution character is '#'.
            for (int i = 0; i < boardSize * boardSize; i++)
            {
                BoardTile tile = tiles[i];
                // Only '.' and '#' are tested, and the loop returns at the first failing cell.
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

            // A '#' cell is set to the forest image through SelectImage, and any other cell to
            // EmptySure.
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

/*
 * Runs a number board split into regions. puzzleDetails gives the setup, a border layout that
 * RegionHelper turns into regions of tile indices, a solution and a rule type. A region with a
 * non-'.' setup character shows that number on every tile, full size on the tile holding it and
 * faded at half size elsewhere. Tiles of other regions offer empty, the digits 0 to 9 and a note,
 * and tapping one copies its content across its region in the same style. Load and undo reapply
 * that styling, and CheckSolution only checks tiles outside fixed regions.
 */
using Android.Animation;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace LogicGames3
{
    [Activity]
    public class TerraXBoardPage : BaseBoardPage
    {

        /// <summary>
        /// Built in SetupBoard before any tile is created, since CreateBoardTile reads it through
        /// GetTileRegionFixedNumber.
        /// </summary>
        private List<int[]> regions;

        /// <summary>
        /// Largest value ParseCharEsa returns for any solution character, starting at 0. Characters
        /// it throws on are skipped.
        /// </summary>
        private int maxNumber;
        public TerraXBoardPage()
            : base(GameType.TerraX, " 123456789?")
        {

            UndoFired += TerraXBoardPage_UndoFired;
        }

        /// <summary>
        /// After the base class finishes loading, a region gets the first ContentIndex above 0
        /// found among its tiles copied to all of them. The source tile stays at full opacity and
        /// size, and the rest get 0.3 opacity and half text size. completedTiles makes each region
        /// be styled once, on the first of its tiles reached. Regions still at their first content,
        /// which for free tiles is EmptyUndefined, are left alone.
        /// </summary>
        protected override void OnPuzzleLoadCompleted()
        {
            base.OnPuzzleLoadCompleted();


            List<int> completedTiles = new List<int>();
            for (int i = 0; i < tiles.Count; i++)
            {
                BoardTile boardTile = tiles[i];

                int[] region = RegionHelper.FindRegionFromTile(boardTile.Index, regions);
                int contentIndex = -1;
                int tileIndex = -1;
                foreach (int item in region)
                {
                    if (tiles[item].ContentIndex > 0)
                    {
                        contentIndex = tiles[item].ContentIndex;
                        tileIndex = item;
                        break;
                    }
                }
                if (contentIndex != -1)
                {
                    foreach (int item in region)
                    {
                        if (!completedTiles.Contains(item))
                        {
                            completedTiles.Add(item);
                            if (item == tileIndex)
                            {
                                tiles[item].CurrentContent.Opacity = 1f;
                                tiles[item].CurrentContent.TextScaling = 1f;
                            }
                            else
                            {
                                tiles[item].SetContentIndex(contentIndex);
                                tiles[item].CurrentContent.Opacity = 0.3f;
                                tiles[item].CurrentContent.TextScaling = 0.5f;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores only the tile named in the last entry, then spreads its restored content index
        /// over the rest of its region with the same styling as a tap. An entry without
        /// PreviousStatus is dropped without changing tiles.
        /// </summary>
        protected override void Undo(bool increaseUndoCount)
        {
            if (puzzleStatus.Count == 0)
                return;

            TileStatus status = puzzleStatus[puzzleStatus.Count - 1];
            if (status.PreviousStatus != null)
            {

                BoardTile tile = tiles[status.TileIndex];
                tile.RestoreStatus(status.PreviousStatus, false);

                int[] region = RegionHelper.FindRegionFromTile(tile.Index, regions);
                foreach (int item in region)
                {
                    if (item == tile.Index)
                    {
                        tiles[item].CurrentContent.Opacity = 1f;
                        tiles[item].CurrentContent.TextScaling = 1f;
                    }
                    else
                    {
                        tiles[item].SetContentIndex(tile.ContentIndex);
                        tiles[item].CurrentContent.Opacity = 0.3f;
                        tiles[item].CurrentContent.TextScaling = 0.5f;
                    }
                }
            }
            if (increaseUndoCount)
                puzzleStatus.UndoCount++;
            puzzleStatus.Remove(status);
        }
        private void TerraXBoardPage_UndoFired(object sender, EventArgs e)
        {

        }

        string bordersLayout = "";
        /// <summary>
        /// puzzleDetails positions 3, 4 and 5 hold the border layout, solution and rule type, and
        /// only XV and XX change the info panel button. regions must be built before the tile loop.
        /// A 600-pixel view with boardSize 6 gives tileWidth 99.9.
        /// </summary>
        protected override void SetupBoard()
        {
            initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
            bordersLayout = puzzleDetails[3];
            solutionString = puzzleDetails[4];
            string ruleType = puzzleDetails[5];
            switch (ruleType)
            {
                case "XV":
                    SetInfoPanelButton("XV (Fifteen)");

                    break;
                case "XX":
                    SetInfoPanelButton("XX (Twenty)");
                    break;
            }

            for (int i = 0; i < solutionString.Length; i++)
            {
                try
                {
                    int val = Helpers.ParseCharEsa(solutionString[i], 'Z');
                    if (val > maxNumber)
                    {
                        maxNumber = val;
                    }
                }
                catch (Exception )
                {
                }
            }

            tileWidth = ((float)MiddleBarView.Frame.Width / boardSize) - 0.1f;
            SetupBoardGrid(boardSize, 0);

            int counter = 0;
            BoardTile tile = null;

            regions = RegionHelper.FindRegionsList(bordersLayout, boardSize);
            for (int row = 0; row < RowCount; row++)
            {
                for (int c = 0; c < ColumnCount; c++)
                {
                    tile = CreateBoardTile(counter);
                    AddTileToBoardGrid(tile, row, c);
                    counter++;
                }
            }
            BorderUp(bordersLayout, 6, 1f);
        }

        /// <summary>
        /// Tiles of a fixed region get a single TextFixed content and no tap handlers, so they
        /// cannot be changed; all but the region's source tile show it at 0.3 opacity and half text
        /// size. Other tiles get, in order, an empty content, the digits 0 to 9 and a note, plus
        /// both the base tap handler and terraXTile_Tapped.
        /// </summary>
        protected override BoardTile CreateBoardTile(int tileIndex)
        {
            BoardTile tile = new BoardTile(this, tileWidth, tileIndex);

            string fixedNumber = null;
            int mainFixedNumberTileIndex = -1;
            GetTileRegionFixedNumber(tileIndex, ref fixedNumber, ref mainFixedNumberTileIndex);
            
            if(fixedNumber != null)
            {                
                BoardTileContent content = tile.AddPossibleContent(BoardTileContentType.TextFixed, fixedNumber, null, ContentBrush.Subtle);

                if(mainFixedNumberTileIndex != tileIndex)
                {                    
                    content.Opacity = 0.3f;
                    content.TextScaling = 0.5f;
                }
            }
            else
            {
                tile.AddPossibleContent(BoardTileContentType.EmptyUndefined, null, null, ContentBrush.Normal, FillShape.Square, 0.5f);

                for (int i = 0; i < 10; i++)
                {
                    tile.AddPossibleContent(BoardTileContentType.TextFixed, i.ToString(), null, ContentBrush.Normal);
                }
                tile.AddPossibleContent(BoardTileContentType.Note, null, null, ContentBrush.Accent);
                tile.Tapped += tile_Tapped;
                tile.Tapped += terraXTile_Tapped;                
            }

            this.tiles.Add(tile);
            return tile;
        }        

        /// <summary>
        /// Takes the first tile of the region, in the region's own order, whose setup character is
        /// not '.', and returns its parsed number and index. When there is none, both refs keep the
        /// values the caller passed, which are null and -1 in every call here.
        /// </summary>
        private void GetTileRegionFixedNumber(int tileIndex, ref string fixedNumber, ref int mainFixedNumberTileIndex)
        {
            int[] region = RegionHelper.FindRegionFromTile(tileIndex, regions);
            foreach (int item in region)
            {
                if (initialSetup[item] != '.')
                {
                    fixedNumber = ParseCharEsa(initialSetup[item], 'Z').ToString();
                    mainFixedNumberTileIndex = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the tapped tile's content index to every other tile in its region and fades those
        /// copies, then checks for a win.
        /// </summary>
        private void terraXTile_Tapped(object sender, EventArgs e)
        {
            BoardTile tile = (BoardTile)sender;
            int[] region = RegionHelper.FindRegionFromTile(tile.Index, regions);
            foreach (int item in region)
            {
                if (item == tile.Index)
                {
                    tiles[item].CurrentContent.Opacity = 1f;
                    tiles[item].CurrentContent.TextScaling = 1f;
                }
                else
                {
                    tiles[item].SetContentIndex(tile.ContentIndex);
                    tiles[item].CurrentContent.Opacity = 0.3f;
                    tiles[item].CurrentContent.TextScaling = 0.5f;
                }
            }
            CheckWinning();
        }
        /// <summary>
        /// Tiles in fixed regions are skipped. A free tile must not show a TextFixed digit where
        /// the solution has '.'. Elsewhere it must show a TextFixed digit equal to the parsed
        /// solution character, so an empty or note tile fails where a number is expected. The check
        /// stops at the first wrong tile.
        /// </summary>
        protected override bool CheckSolution(bool highlightError)
        {
            for (int i = 0; i < boardSize * boardSize; i++)
            {
                string fixedNumber = null;
                int mainFixedNumberTileIndex = -1;
                GetTileRegionFixedNumber(i, ref fixedNumber, ref mainFixedNumberTileIndex);
                if (fixedNumber == null)
                {
                    BoardTile tile = tiles[i];
                    if (solutionString[i] == '.')
                    {
                        if (tile.CurrentContentType == BoardTileContentType.TextFixed)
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
                        if (tile.CurrentContentType == BoardTileContentType.TextFixed)
                        {
                            string val = tile.GetCurrentFixedTextValue();
                            int n = int.Parse(val);
                            int solutionValue = Helpers.ParseCharEsa(solutionString[i], 'Z');
                            if (solutionValue != n)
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
                            if (highlightError)
                            {
                                HighlightError(tile);
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Puts the correct content on the tile, empty-sure or the solution digit, and adds the
        /// status that call returns to puzzleStatus so it can be undone like a move. Then the tile
        /// blinks.
        /// </summary>
        protected override void HighlightError(BoardTile tile)
        {
            TileStatus status = null;
            if (solutionString[tile.Index] == '.')
            {                                
                status = tile.SelectEmptySure();
            }
            else
            {
                status = tile.SelectTextFixedValue(Helpers.ParseCharEsa(solutionString[tile.Index], 'Z').ToString());
            }
            puzzleStatus.Add(status);            
            tile.Blink(BlinkType.Opacity);
        }
    }


}

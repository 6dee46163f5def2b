/*
 * Builds the Ichimaga board page. It reads the starting layout and the solution from the puzzle
 * details, and picks an info-panel label from a rule code. It then sizes a square grid to the
 * middle view's width and fills it row by row with line-path tiles that report border taps and
 * restore requests back to this page.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Button = Android.Widget.Button;
using Debug = System.Diagnostics.Debug;

namespace LogicGames3
{
	// Ichimaga

	[Activity]
	public class IchimagaBoardPage : LinePathBaseBoardPage
	{
		public IchimagaBoardPage() : base(GameType.Ichimaga)
		{
		}

		protected override void SetupBoard()
		{
			initialSetup = puzzleDetails[PuzzleAttribs.InitialSetup];
			solutionString = puzzleDetails[PuzzleAttribs.Solution];
			// Field 4 is read as a rule code: "C" and "M" each set an info-panel button label, and
			// any other value leaves the button unset.
			string ruleType = puzzleDetails[4];

			if (ruleType == "C")
				SetInfoPanelButton("Crossings");
			else if (ruleType == "M")
				SetInfoPanelButton("Magnetic");

			// Tiles split the middle view's width evenly, so a 300 wide view on a 6 board gives
			// tileWidth 50.
			tileWidth = (float)(this.MiddleBarView.Frame.Width) / boardSize;

			SetupBoardGrid(boardSize);

			int tileIndex = 0;
			BoardTile newTile = null;
			for (int row = 0; row < boardSize; row++)
			{
				for (int col = 0; col < boardSize; col++)
				{
					// Tiles are created in row-major order, so tileIndex = row * boardSize + col
					// lines up with each character of initialSetup.
					newTile = CreateBoardTile(tileIndex);
					AddTileToBoardGrid(newTile, row, col);
					tileIndex++;
				}
			}
		}

		protected override BoardTile CreateBoardTile(int tileIndex)
		{
			var newTile = new LinePathBoardTile(this, tileWidth, tileIndex, ContentBrush.Accent, 0.8f, 14);

			newTile.BorderTapped += new LinePathBoardTileTapped(tile_BorderTapped);
			newTile.RestoreStatusTriggered += new LinePathBoardTileRestoreHandler(tile_RestoreStatusTriggered);
			newTile.SetBorder(TileBorders.MinTileBorders);

			// Clue cells get two background layers: a circle, in a lighter brush under the light
			// theme and a subtler one otherwise, and then the clue character as fixed text. Cells
			// marked '.' only get the minimal borders.
			if (initialSetup[tileIndex] != '.')
			{
				newTile.SetBackgroundItem(BoardTileContentType.FullSure, null, null, 
					(BaseBoardPage.LightTheme ? ContentBrush.Lighter : ContentBrush.Subtle), FillShape.EmptyCircle);


				newTile.SetBackgroundItem2(BoardTileContentType.TextFixed, initialSetup[tileIndex].ToString(), null, ContentBrush.Normal, FillShape.Square);
			}

			tiles.Add(newTile);
			return newTile;
		}

	}
}

/*
 * Checks the line and border games by building a Game from a game name, an id and board strings,
 * feeding it taps from Steps or named commands through Play, and asserting on tile Sides, the
 * page's puzzleStatus, a saved screenshot and RegionHelper's regions. Steps such as "4R" name a
 * tile and a side. Each test builds its own Game, so no state is shared.
 */
using System.IO;
using SkiaSharp;
using Xunit;

namespace LogicGames3.Tests
{
	// The line and border games: a tap near a side of a tile changes that side in both tiles.
	public class PathTests
	{
		/// <summary>
		/// Builds a fresh CountryRoad board. Tile 4 has tile 5 to its right and tile 8 below it.
		/// </summary>
		private static Game CountryRoad()
		{
			return new Game("CountryRoad", "country-road-test", "3", "8........", "000000000", "C59A0A653");
		}

		[Fact]
		public void OnlyATapNearASideDrawsOrRemovesTheLineInBothTiles()
		{
			var game = CountryRoad();
			// A tap on tile 4 that names no side leaves it unchanged.
			game.Play(game.Steps("4"));
			Assert.Equal(TileSide.None, game.Tiles[4].Sides);

			game.Play(game.Steps("4R"));
			Assert.Equal(TileSide.Right, game.Tiles[4].Sides);
			Assert.Equal(TileSide.Left, game.Tiles[5].Sides);

			// Tapping the same shared edge from tile 5 removes it from both tiles.
			game.Play(game.Steps("5L"));
			Assert.Equal(TileSide.None, game.Tiles[4].Sides);
			Assert.Equal(TileSide.None, game.Tiles[5].Sides);
		}

		[Fact]
		public void TheScreenShowsTheLineInItsBrush()
		{
			var game = CountryRoad();
			string shot = Path.Combine(Path.GetTempPath(), "country-road-line.png");
			game.Play(game.Steps("4R"));
			// The screenshot is read back from the .png path, although no extension is passed
			// here.
			game.Play("shot " + Path.ChangeExtension(shot, null));
			using (SKBitmap screen = SKBitmap.Decode(shot))
			{
				// The pixel at (300, 320) must be in the line's colour, and the one at (300, 360)
				// must not be.
				Assert.Equal(new SKColor(30, 100, 200), screen.GetPixel(300, 320));
				Assert.NotEqual(new SKColor(30, 100, 200), screen.GetPixel(300, 360));
			}
		}

		[Fact]
		public void AtTheBoardsEdgeALineChangesOnlyTheTappedTileAndABorderNothing()
		{
			// Its rows field is one short of the board size, so the last row is missing.
			var lines = new Game("EntryExit", "entry-exit-edge", "3", "000000", "C5965A", "2");
			Assert.Equal(6, lines.Tiles.Count);
			// Tile 3 has no tile below it, so only its own side changes, and one status entry is
			// expected.
			lines.Play(lines.Steps("3B"));
			Assert.Equal(TileSide.Bottom, lines.Tiles[3].Sides);
			Assert.Equal(1, lines.Page.puzzleStatus.Count);

			var borders = new Game("Heki", "heki-edge", "3", "3...6....", "410410410");
			// Border taps on tile 0's outer edges change nothing and add no status.
			borders.Play(borders.Steps("0L 0T"));
			Assert.Equal(TileSide.None, borders.Tiles[0].Sides);
			Assert.Equal(0, borders.Page.puzzleStatus.Count);
		}

		[Fact]
		public void SantoitchiRefusesABorderNextToAHedge()
		{
			var game = new Game("Santoitchi", "santoitchi-hedge", "3", "#........", "2", "C98222000");
			var hedge = TileSide.Right | TileSide.Bottom;
			Assert.Equal(hedge, game.Tiles[0].Sides);
			Assert.Equal(TileSide.Left, game.Tiles[1].Sides);
			Assert.Equal(TileSide.Top, game.Tiles[3].Sides);
			// The hedge closes tile 0 into a region of one tile.
			Assert.Contains(RegionHelper.FindRegionsList(RegionHelper.GetBorderLayout(game.Tiles.ToArray()), 3), region => region.Length == 1 && region[0] == 0);

			// Taps on either side of the hedge are refused.
			game.Play(game.Steps("1L 0R"));
			Assert.Equal(hedge, game.Tiles[0].Sides);
			Assert.Equal(TileSide.Left, game.Tiles[1].Sides);
			game.Play(game.Steps("1B 2B"));
			// Undo, Restart and reopen must all keep the hedge.
			game.Play("press Undo", "press Restart", "reopen");
			Assert.Equal(hedge, game.Tiles[0].Sides);
			Assert.Equal(TileSide.Left, game.Tiles[1].Sides);

			game.Play(game.Steps("1B"));
			game.Play("reopen");
			Assert.Equal(hedge, game.Tiles[0].Sides);
			// Play returns its output text, and the last step brings up the solved dialog.
			Assert.Equal("[dialog] Well done! The puzzle is solved.", game.Play(game.Steps("2B")).Trim());
		}

		[Fact]
		public void UndoTakesALineBackFromBothTiles()
		{
			var game = CountryRoad();
			game.Play(game.Steps("4R"));
			game.Play(game.Steps("5B"));
			// Undo takes back only "5B", so tile 5 keeps the Left side from "4R".
			game.Play("press Undo");
			Assert.Equal(TileSide.Left, game.Tiles[5].Sides);
			Assert.Equal(TileSide.None, game.Tiles[8].Sides);
			game.Play("press Undo");
			Assert.Equal(TileSide.None, game.Tiles[4].Sides);
			Assert.Equal(TileSide.None, game.Tiles[5].Sides);
		}

		[Fact]
		public void RegionsAreFoundFromMarkedBordersAndUndoTakesABorderBackFromBothTiles()
		{
			var game = new Game("Mubunanba", "mubunanba-regions", "3", "3..2.....", "410410410");
			game.Play(game.Steps("0R 3R 6R"));
			string layout = RegionHelper.GetBorderLayout(game.Tiles.ToArray());
			// The three marked borders give the same layout string as the starting border
			// argument, which splits into two regions.
			Assert.Equal("410410410", layout);
			Assert.Equal(2, RegionHelper.FindRegionsList(layout, 3).Count);

			// Undo takes back only "6R" from tiles 6 and 7, and tile 4 keeps the Left side from
			// "3R".
			game.Play("press Undo");
			Assert.Equal(TileSide.None, game.Tiles[6].Sides);
			Assert.Equal(TileSide.None, game.Tiles[7].Sides);
			Assert.Equal(TileSide.Left, game.Tiles[4].Sides);
		}
	}
}

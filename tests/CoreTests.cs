/*
 * Covers core play on a 4x4 Sukoro and the grid and character helpers. Solving by taps must say
 * nothing until the last tap, which brings the solved dialog. Hint, Undo and Restart must change
 * the tiles and puzzleStatus as expected. Helpers must read characters up to a chosen last letter,
 * and a 3x2 Nuraf grid must be laid out row by row.
 */
using System;
using Xunit;

namespace LogicGames3.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// In the solution, '.' means an empty tile. Each SolvingTaps pair {i, n} taps tile i n
		/// times: {2, 4} gives tile 2 a 3, as the solution's third character asks, and {4, 2} gives
		/// tile 4 a 1.
		/// </summary>
		private static readonly string[] Sukoro = { "sukoro-test", "4", ".2....4.......1.", ".2321343..32..1." };

		// Taps to give tile i its digit: blank, sure-empty dot, 1, 2, 3, 4.
		private static readonly int[][] SolvingTaps = { new[] { 2, 4 }, new[] { 3, 3 }, new[] { 4, 2 }, new[] { 5, 4 }, new[] { 7, 4 }, new[] { 10, 4 }, new[] { 11, 3 } };

		[Fact]
		public void SukoroIsSolvedByTapsAndSaysSo()
		{
			var game = new Game("Sukoro", Sukoro);
			string said = "";
			foreach (int[] taps in SolvingTaps)
			{
				// This check runs before each tap, so every tap but the last must say nothing; the
				// last tap's output is checked after the loop.
				Assert.Equal("", said);
				said = game.Tap(taps[0], taps[1]);
			}
			Assert.Contains("[dialog] Well done! The puzzle is solved.", said);
		}

		[Fact]
		public void HintPutsTheFirstWrongTileRightUndoAndRestartTakeMovesBack()
		{
			var game = new Game("Sukoro", Sukoro);
			// Two taps leave a 1 on tile 0, where the solution has an empty tile, and three taps
			// leave a 2 on tile 2, where it has a 3; both tiles are wrong.
			game.Tap(0, 2);
			game.Tap(2, 3);
			Assert.Equal("2", game.Tiles[2].GetCurrentFixedTextValue());

			// Hint corrects only the first wrong tile, tile 0, which becomes sure-empty; tile 2
			// keeps its wrong 2.
			game.Play("press Hint");
			Assert.Equal(BoardTileContentType.EmptySure, game.Tiles[0].CurrentContentType);
			Assert.Equal("2", game.Tiles[2].GetCurrentFixedTextValue());

			// Undo takes back just the hint: tile 0 shows its 1 again, and one move is counted as
			// undone.
			game.Play("press Undo");
			Assert.Equal("1", game.Tiles[0].GetCurrentFixedTextValue());
			Assert.Equal(1, game.Page.puzzleStatus.UndoCount);

			// Restart empties the move list and both played tiles, while the given 2 at tile 1
			// stays.
			game.Play("press Restart");
			Assert.Equal(0, game.Page.puzzleStatus.Count);
			Assert.All(new[] { 0, 2 }, i => Assert.Equal(BoardTileContentType.EmptyUndefined, game.Tiles[i].CurrentContentType));
			Assert.Equal("2", game.Tiles[1].GetCurrentFixedTextValue());
		}

		[Fact]
		public void CharEsaReadsHexadecimalUpToTheLastLetterAllowed()
		{
			// The last letter allowed defaults to 'F', so '9' gives 9 and 'F' gives 15. With 'Z'
			// as the limit, 'Z' gives 35. 'G' is past the default limit and '.' is no digit or
			// letter, so both throw. GetCharEsa turns values back into characters.
			Assert.Equal(9, Helpers.ParseCharEsa('9'));
			Assert.Equal(15, Helpers.ParseCharEsa('F'));
			Assert.Equal(35, Helpers.ParseCharEsa('Z', 'Z'));
			Assert.Throws<ArgumentException>(() => Helpers.ParseCharEsa('G'));
			Assert.Throws<ArgumentException>(() => Helpers.ParseCharEsa('.', 'Z'));
			Assert.Equal('7', Helpers.GetCharEsa(7));
			Assert.Equal('Z', Helpers.GetCharEsa(Helpers.ParseCharEsa('Z', 'Z')));
		}

		[Fact]
		public void OddSizeLaysOutColumnsByRows()
		{
			// "3x2" gives 3 columns and 2 rows. There are six tiles, index = row * 3 + column, so
			// tile 5 is row 1, column 2.
			var game = new Game("Nuraf", "nuraf-odd", "3", "......", "#.#...", "3x2");
			Assert.Equal(6, game.Tiles.Count);
			Assert.All(game.Tiles, tile => Assert.Equal((tile.Index / 3, tile.Index % 3), (tile.Row, tile.Column)));
			// Tile 2 lies right of tile 1 on the first row, and tile 5 lies below tile 2.
			Assert.True(game.Tiles[2].Left > game.Tiles[1].Left && game.Tiles[5].Top > game.Tiles[2].Top);
		}
	}
}

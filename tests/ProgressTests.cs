/*
 * Tests that closing and reopening a page keeps its board and its undo history. Each test builds a
 * Game, plays moves, plays "reopen", then compares the tiles, or their editable text, with their
 * state before the reopen and after Undo.
 */
using System.Linq;
using Xunit;

namespace LogicGames3.Tests
{
	// A page that is closed and opened again for the same puzzle replays its saved moves.
	public class ProgressTests
	{
		private static string Board(Game game)
		{
			// The snapshot joins each tile's content index, note, sides and current text, so equal
			// strings mean these fields match tile by tile.
			return string.Join(" ", game.Tiles.Select(tile => tile.ContentIndex + "|" + tile.Note + "|" + tile.Sides + "|" + tile.CurrentContent?.Text));
		}

		[Theory]
		[InlineData("TerraX", "3,.5.......,410410410,355355355,", "0x2 0x2")]
		[InlineData("Sukoro", "4,.2....4.......1.,.2321343..32..1.", "0x3 3x2")]
		[InlineData("CountryRoad", "3,8........,000000000,C59A0A653", "0R 1R 2B")]
		[InlineData("Mubunanba", "3,3..2.....,410410410", "0R 3R")]
		public void ReopenShowsTheSameBoardAndUndoStillTakesTheLastMoveBack(string page, string fields, string moves)
		{
			// Splitting on commas keeps a trailing empty field, as in the TerraX data.
			var game = new Game(page, new[] { page + "-reopen" }.Concat(fields.Split(',')).ToArray());
			string[] steps = game.Steps(moves);
			// Every step but the last is played first, so one Undo should return the board to this
			// snapshot.
			game.Play(steps.Take(steps.Length - 1).ToArray());
			string before = Board(game);
			game.Play(steps[steps.Length - 1]);
			if (page == "Sukoro")
			{
				game.Play("swipe 60 140 60 140 600", "press 2");
			}
			string after = Board(game);

			game.Play("reopen");
			Assert.Equal(after, Board(game));
			// Sukoro plays two extra actions after its last move, so it presses Undo three times
			// to reach the same snapshot.
			game.Play(page == "Sukoro" ? new[] { "press Undo", "press Undo", "press Undo" } : new[] { "press Undo" });
			Assert.Equal(before, Board(game));
		}

		[Fact]
		public void HamleKeepsItsBasketsAcrossAReopen()
		{
			var game = new Game("Hamle", "hamle-reopen", "4", ".........2......", "...........2....");
			game.Play("swipe 180 380 300 380 300");
			game.Play("reopen");
			Assert.Equal("", game.Tiles[9].GetCurrentEditableTextValue());
			game.Play("press Undo");
			Assert.Equal("2", game.Tiles[9].GetCurrentEditableTextValue());
		}

		[Fact]
		public void ARestartLeavesNothingToRestore()
		{
			var game = new Game("Sukoro", "sukoro-restart", "4", ".2....4.......1.", ".2321343..32..1.");
			string fresh = Board(game);
			game.Tap(0, 3);
			game.Play("press Restart", "reopen");
			// After Restart and reopen, the test expects no saved status and the starting board.
			Assert.Equal(0, game.Page.puzzleStatus.Count);
			Assert.Equal(fresh, Board(game));
		}
	}
}

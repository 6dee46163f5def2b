/*
 * Runs one theory case per page. Each page is started with its fields and played step by step, and
 * only the final step may report the puzzle solved. The page is then started again under another
 * id and solved by Hint presses alone, each press adding exactly one move. Loop and Cut supply the
 * fields and taps shared by the pages that draw a loop or cut the grid into regions.
 */
using System;
using System.Linq;
using Xunit;

namespace LogicGames3.Tests
{
	// Every page that plays by taps: a puzzle of its format, solved by touch, then solved again by hints alone.
	public class PagesTests
	{
		/// <summary>
		/// LoopTaps taps near tile edges (Right, Bottom, Left, Top) going round the eight outer
		/// tiles of the 3x3 grid, from 0 across to 2, down to 8, back to 6 and up to 0, leaving the
		/// centre out.
		/// </summary>
		private const string Loop = "C59A0A653";
		private const string LoopTaps = "0R 1R 2B 5B 8L 7L 6T 3T";
		/// <summary>
		/// These taps hit the right side of tiles 0, 3 and 6. ContentTests expects this Cut string
		/// to give that same split: the left column apart from the rest.
		/// </summary>
		private const string Cut = "410410410";
		private const string CutTaps = "0R 3R 6R";

		// The page, its fields after the puzzle's id, and the moves that solve it (as Game.Steps reads them).
		public static TheoryData<string, string[], string> Pages = new TheoryData<string, string[], string>
		{
			{ "Arofuro", new[] { "3", "1.#.R....", ".L.U.LULU" }, "1 3x2 5 6x2 7 8x2" },
			{ "ArrowWeb", new[] { "3", "024613572", "X..X.X..X" }, "0 3 5 8" },
			{ "CanalView", new[] { "3", "2...2....", ".##..#..#" }, "1x2 2x2 5x2 8x2" },
			{ "GolemGrad", new[] { "3", "2.*......", "..*##...#" }, "3x2 4x2 8x2" },
			{ "Hukuwall", new[] { "3", "A........", "A|-<>^v||" }, "1 2x2 3x3 4x4 5x5 6x6 7 8" },
			{ "Kanjo", new[] { "3", "1...2....", "56.76.1..", "-|3+|||-4" }, "2x3 5x6 7x5 8x4" },
			{ "Mobiriti", new[] { "3", "2........", ".#.#....#" }, "1x2 3x2 8x2" },
			{ "Nuraf", new[] { "3", "3........", ".##.#....", "" }, "1x2 2x2 4x2" },
			{ "RabbitsAndTrees", new[] { "3", "1........", "1TR..T.R." }, "1x2 2x3 5x2 7x3" },
			{ "SignIn", new[] { "3", "1...3...2", ".+...................-...", "123231312" }, "1x2 2x3 3x2 5 6x3 7" },
			{ "SlashPack", new[] { "3", "1........", ".\\/...../" }, "1 2x2 8x2" },
			{ "StarryNight", new[] { "3", "1.2.3.", "1........", ".SW..B..." }, "1x2 2x3 5x4" },
			{ "Stostone", new[] { "3", "3........", "410410410", "#..#..#..", "3x3" }, "0x2 3x2 6x2" },
			{ "TerraX", new[] { "3", ".5.......", "410410410", "355355355", "" }, "0x4" },
			{ "CastleWall", new[] { "3", ". . . . 2L . . . .", "....W....", Loop }, LoopTaps },
			{ "CountryRoad", new[] { "3", "8........", "000000000", Loop }, LoopTaps },
			{ "Endorain", new[] { "3", "1........", "000000000", Loop, "" }, LoopTaps },
			{ "EntryExit", new[] { "3", "000000000", Loop, "3" }, LoopTaps },
			{ "EverySecondTurn", new[] { "3", "....M....", Loop, "3x3" }, LoopTaps },
			{ "Ichimaga", new[] { "3", "2........", Loop, "C" }, LoopTaps },
			{ "Mintonette", new[] { "3", "2.......2", Loop }, LoopTaps },
			{ "Deddoanguru", new[] { "3", "1........", Cut, "3x3" }, CutTaps },
			{ "Douieru", new[] { "3", "B...W...D", Cut }, CutTaps },
			{ "Heki", new[] { "3", "3...6....", Cut }, CutTaps },
			{ "Miti", new[] { "3", "1..2............", Cut, "3x3" }, CutTaps },
			{ "Mubunanba", new[] { "3", "3..2.....", Cut }, CutTaps },
			{ "Santoitchi", new[] { "3", "A..B.....", "2", Cut }, CutTaps },
			{ "Sasikaku", new[] { "3", "3 . . . 6 . . . .", Cut }, CutTaps },
			{ "Tetoron", new[] { "3", "C..T.....", Cut, "3x3" }, CutTaps }
		};

		[Theory]
		[MemberData(nameof(Pages))]
		public void PageIsSolvedByTouchAndByHints(string page, string[] fields, string moves)
		{
			// The id comes first, ahead of the page's own fields.
			var game = new Game(page, new[] { page + "-touch" }.Concat(fields).ToArray());
			string[] steps = moves.Split(' ');
			for (int i = 0; i < steps.Length; i++)
			{
				string said = game.Play(game.Steps(steps[i]));
				// A step's output must mention "solved" exactly when it is the last step, so a
				// solve that comes too early or never comes both fail here.
				Assert.Equal(i == steps.Length - 1, said.Contains("solved"));
			}

			var hinted = new Game(page, new[] { page + "-hints" }.Concat(fields).ToArray());
			string hints = "";
			// At most one press more than the tile count. Because i starts at 0, each press must
			// raise the move count by exactly one, so a hint that makes no move fails at once.
			for (int i = 0; i <= hinted.Tiles.Count && !hints.Contains("solved"); i++)
			{
				hints = hinted.Play("press Hint");
				Assert.Equal(i + 1, hinted.Page.puzzleStatus.Count);
			}
			// Fails if the presses ran out before any of them solved the puzzle.
			Assert.Contains("solved", hints);
		}
	}
}

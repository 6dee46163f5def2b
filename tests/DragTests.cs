using Xunit;

namespace LogicGames3.Tests
{
	// Hamle and RectSlider: a swipe moves a basket (a table) as far as its number, a tap sends it home.
	public class DragTests
	{
		private static string Swipe(Game game, int from, int to)
		{
			string[] start = Game.Tap(game.Tiles[from]).Split(' ');
			string[] end = Game.Tap(game.Tiles[to]).Split(' ');
			return game.Play("swipe " + start[1] + " " + start[2] + " " + end[1] + " " + end[2] + " 300");
		}

		private static int MovedTo(Game game, int basket)
		{
			TileStatus last = game.Page.puzzleStatus[game.Page.puzzleStatus.Count - 1];
			return ((int[])last.ExtraValue)[basket];
		}

		[Fact]
		public void HamleBasketGoesItsNumberAlongTheSwipeAndHomeOnATapOrAHint()
		{
			var game = new Game("Hamle", "hamle-test", "4", ".........2......", "...........2....");
			Swipe(game, 9, 8);
			Assert.Equal(0, game.Page.puzzleStatus.Count);

			// A diagonal step counts as up or down: this one crosses a row and a column at once.
			game.Play("swipe 180 380 310 250 300");
			Assert.Equal(1, MovedTo(game, 9));
			Assert.Equal("", game.Tiles[9].GetCurrentEditableTextValue());
			game.Tap(1);
			Assert.Equal("2", game.Tiles[9].GetCurrentEditableTextValue());

			Swipe(game, 9, 5);
			game.Play("press Hint");
			Assert.Equal("2", game.Tiles[9].GetCurrentEditableTextValue());

			Assert.Contains("solved", Swipe(game, 9, 10));
			Assert.Equal(11, MovedTo(game, 9));
			game.Play("press Undo");
			Assert.Equal("2", game.Tiles[9].GetCurrentEditableTextValue());
		}

		[Fact]
		public void RectSliderRefusesAMoveAcrossAnotherTablesPath()
		{
			var game = new Game("RectSlider", "rect-slider-test", "4", ".2..2...........", ".........2..2...");
			Swipe(game, 1, 5);
			Assert.Equal(9, MovedTo(game, 1));

			Swipe(game, 4, 5);
			Assert.Equal(1, game.Page.puzzleStatus.Count);

			Assert.Contains("solved", Swipe(game, 4, 8));
			game.Play("press Restart");
			Assert.Equal(0, game.Page.puzzleStatus.Count);
			Assert.Equal("2", game.Tiles[1].GetCurrentEditableTextValue());
			Assert.Equal("2", game.Tiles[4].GetCurrentEditableTextValue());
		}
	}
}

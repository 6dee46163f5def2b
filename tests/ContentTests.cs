/*
 * Checks three kinds of page content. A Sukoro note panel, opened by holding a tile, adds, removes
 * and clears note characters as separate undoable moves. RegionHelper groups tiles into regions
 * from a border string. SlashPack places its tiles from the size of its own grid.
 */
using System.Collections.Generic;
using Xunit;

namespace LogicGames3.Tests
{
	public class ContentTests
	{
		[Fact]
		public void NotePanelAddsRemovesAndClearsCharactersAsUndoableMoves()
		{
			// After the page name come the id, side 4, the givens and the solution; tile 0 is '.'
			// in the givens, so it can be played.
			var game = new Game("Sukoro", "sukoro-notes", "4", ".2....4.......1.", ".2321343..32..1.");
			BoardTile tile = game.Tiles[0];
			string[] press = Game.Tap(tile).Split(' ');
			game.Play("swipe " + press[1] + " " + press[2] + " " + press[1] + " " + press[2] + " 600", "press 1", "press ?");
			Assert.Equal(BoardTileContentType.Note, tile.CurrentContentType);
			Assert.Equal("1?", tile.Note);

			game.Play("press 1");
			Assert.Equal("?", tile.Note);
			// The key is a space, which empties the note.
			game.Play("press  ");
			Assert.Equal("", tile.Note);

			// Two undos are needed to get back to "1?", one for the clear and one for removing
			// '1', so each edit is its own move.
			game.Play("press Undo", "press Undo");
			Assert.Equal("1?", tile.Note);
			game.Play("press Restart");
			Assert.Equal(BoardTileContentType.EmptyUndefined, tile.CurrentContentType);
		}

		[Fact]
		public void RegionsJoinTilesThatNoBorderSeparates()
		{
			// The assertions show the left column forming one region and the other two columns the
			// second region. "400400400" gives the same split, and "FFFFFFFFF" gives nine
			// single-tile regions.
			int[][] expected = { new[] { 0, 3, 6 }, new[] { 1, 2, 4, 5, 7, 8 } };
			Assert.Equal(expected, RegionHelper.FindRegionsList("410410410", 3));
			Assert.Equal(expected, RegionHelper.FindRegionsList("400400400", 3));
			Assert.Equal(9, RegionHelper.FindRegionsList("FFFFFFFFF", 3).Count);
			// Tile 5 is in the second region, so that whole list comes back.
			Assert.Equal(expected[1], RegionHelper.FindRegionFromTile(5, RegionHelper.FindRegionsList("410410410", 3)));
		}

		[Fact]
		public void SlashPackPlacesTilesFromItsOwnColumnsAndRows()
		{
			var game = new Game("SlashPack", "slashpack-grid", "3", "1........", ".\\/...../");
			List<BoardTile> tiles = game.Tiles;
			// The grid is inset a quarter tile from the left and equally from the top. Tile 7
			// shares tile 1's column, and tile 2 sits two widths right of tile 0, so columns are
			// one tile width apart (checked within 1.0).
			Assert.Equal(tiles[0].Width / 4, tiles[0].Left, 1.0);
			Assert.Equal(tiles[0].Left, tiles[0].Top);
			Assert.Equal(tiles[1].Left, tiles[7].Left);
			Assert.Equal(tiles[0].Left + 2 * tiles[0].Width, tiles[2].Left, 1.0);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using LogicGames3.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogicGames3.Tests
{
	// Starts a page through the host, as the app starts it, plays moves on its screen and collects what it says.
	internal class Game
	{
		private readonly Host host;

		public Game(string game, params string[] puzzleDetails)
		{
			host = new Host(game, puzzleDetails);
		}

		public BaseBoardPage Page
		{
			get { return (BaseBoardPage)host.Page; }
		}

		public List<BoardTile> Tiles
		{
			get { return Page.tiles; }
		}

		// The centre of a tile on the screen: the board starts at y 80.
		public static string Tap(BoardTile tile, float dx = 0, float dy = 0)
		{
			return "tap " + (tile.Left + tile.Width / 2f + dx) + " " + (80 + tile.Top + tile.Height / 2f + dy);
		}

		public string Play(params string[] moves)
		{
			TextWriter screen = Console.Out;
			var said = new StringWriter();
			Console.SetOut(said);
			try
			{
				foreach (string move in moves)
				{
					host.Run(move);
				}
			}
			finally
			{
				Console.SetOut(screen);
			}
			return said.ToString();
		}

		public string Tap(int tileIndex, int times = 1)
		{
			var moves = new string[times];
			Array.Fill(moves, Tap(Tiles[tileIndex]));
			return Play(moves);
		}
	}
}

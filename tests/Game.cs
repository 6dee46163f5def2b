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

		// Taps on tiles: "i" or "ixN" taps tile i (N times), "iL", "iT", "iR", "iB" tap tile i near that side.
		public string[] Steps(string steps)
		{
			var moves = new List<string>();
			foreach (string step in steps.Split(' '))
			{
				string[] parts = step.Split('x');
				int sideAt = "LTRB".IndexOf(step[step.Length - 1]);
				BoardTile tile = Tiles[int.Parse(sideAt < 0 ? parts[0] : step.Substring(0, step.Length - 1))];
				float reach = tile.Width * 0.4f;
				string tap = sideAt < 0 ? Tap(tile) : Tap(tile, new[] { -reach, 0, reach, 0 }[sideAt], new[] { 0, -reach, 0, reach }[sideAt]);
				for (int i = 0; i < (parts.Length > 1 ? int.Parse(parts[1]) : 1); i++)
				{
					moves.Add(tap);
				}
			}
			return moves.ToArray();
		}

		public string Tap(int tileIndex, int times = 1)
		{
			return Play(Steps(tileIndex + "x" + times));
		}
	}
}

/*
 * Starts the named game's page through Host with the puzzle file's lines. It then replays each
 * moves-file line that is neither blank nor starts with '#', echoing it first, and saves
 * screen.png; fewer than two arguments exit with code 2.
 */
using System;
using System.IO;

namespace LogicGames3.Example
{
	// dotnet run --project example -- <Game> <puzzle-file> [<moves-file>]
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: <Game> <puzzle-file> [<moves-file>]");
				return 2;
			}
			var host = new Host(args[0], File.ReadAllLines(args[1]));
			if (args.Length > 2)
			{
				foreach (string line in File.ReadAllLines(args[2]))
				{
					if (line.Trim().Length > 0 && !line.StartsWith("#"))
					{
						Console.WriteLine("> " + line);
						host.Run(line);
					}
				}
			}
			host.Shot("screen.png");
			return 0;
		}
	}
}

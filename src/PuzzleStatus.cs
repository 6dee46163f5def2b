using System.Collections.Generic;
using Android.Runtime;

namespace LogicGames3
{
	// The moves made on a puzzle, in order, and how many were taken back.
	[Preserve(AllMembers = true)]
	public class PuzzleStatus
	{
		public List<TileStatus> Moves { get; set; } = new List<TileStatus>();

		public int UndoCount { get; set; }

		public int Count
		{
			get { return Moves.Count; }
		}

		public TileStatus this[int index]
		{
			get { return Moves[index]; }
		}

		public void Add(TileStatus status)
		{
			Moves.Add(status);
		}

		public bool Remove(TileStatus status)
		{
			return Moves.Remove(status);
		}
	}
}

namespace LogicGames3
{
	// Where the fields of a puzzle stand in puzzleDetails: [0] the puzzle's id, [1] the board size, then these.
	public static class PuzzleAttribs
	{
		public const int InitialSetup = 2;
		public const int Solution = 3;
	}
}

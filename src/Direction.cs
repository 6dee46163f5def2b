namespace LogicGames3
{
	// A direction on the board.
	public enum Direction
	{
		None,
		Left,
		Up,
		Right,
		Down
	}
}

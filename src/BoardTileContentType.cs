namespace LogicGames3
{
	// What a tile content shows.
	public enum BoardTileContentType
	{
		EmptyUndefined,
		EmptySure,
		FullSure,
		Image,
		Note,
		TextFixed,
		TextEditable
	}
}

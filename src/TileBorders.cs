namespace LogicGames3
{
	// Whether a tile draws its thin grid border.
	public enum TileBorders
	{
		MinTileBorders,
		NoTileBorders
	}
}

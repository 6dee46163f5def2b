namespace LogicGames3
{
	// How a tile blinks.
	public enum BlinkType
	{
		Opacity
	}
}

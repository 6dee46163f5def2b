namespace LogicGames3
{
	// The sounds the app plays.
	public enum SoundType
	{
		Click
	}
}

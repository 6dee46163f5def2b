namespace LogicGames3
{
	// The app's settings, shared by every page.
	public static class AppDelegate
	{
		// Swaps the order of the two sure states in the tap cycle of the pages that offer both.
		public static bool InvertTapOrder { get; set; }

		public static bool SoundOnTap { get; set; } = true;

		// StarryNight's picture theme: 0 normal, 1 paper, 2 retro.
		public static int PlanetTheme { get; set; }

		public static ContentBrush ForegroundBrush { get; set; } = ContentBrush.Normal;

		public static ContentBrush BackgroundBrush { get; set; } = ContentBrush.Background;
	}
}

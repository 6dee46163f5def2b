/*
 * Maps each ContentBrush to a fixed RGB colour and exposes three named extra colours.
 */
using Android.Graphics;

namespace LogicGames3
{
	// The app's colours.
	public static class AllColoursHelper
	{
		public static Color LightGray { get; } = new Color(211, 211, 211);

		public static Color DarkGray { get; } = new Color(90, 90, 90);

		public static Color DarkRed { get; } = new Color(139, 0, 0);

		public static Color GetColour(ContentBrush brush)
		{
			switch (brush)
			{
				case ContentBrush.Accent:
					return new Color(30, 100, 200);
				case ContentBrush.Subtle:
					return new Color(120, 120, 120);
				case ContentBrush.White:
					return Color.White;
				case ContentBrush.Background:
					return new Color(250, 250, 245);
				case ContentBrush.Lighter:
					return new Color(190, 190, 190);
				case ContentBrush.Muted1:
					return new Color(150, 150, 170);
				case ContentBrush.Muted2:
					return new Color(200, 200, 215);
				// Normal has no case of its own, so it and any other unlisted brush get this
				// near-black.
				default:
					return new Color(30, 30, 30);
			}
		}
	}
}

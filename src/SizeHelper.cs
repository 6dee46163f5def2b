using System;
using Android.Content.Res;

namespace LogicGames3
{
	public static class SizeHelper
	{
		// Device-independent pixels to screen pixels.
		public static int ValueOf(float dp)
		{
			return (int)Math.Round(dp * Resources.System.DisplayMetrics.Density);
		}
	}
}

// Stand-in for Android (Mono.Android): the device's resources; here a fixed screen of 480 x 800 pixels at density 1.
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources();

		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 480, HeightPixels = 800, Density = 1f };
	}
}

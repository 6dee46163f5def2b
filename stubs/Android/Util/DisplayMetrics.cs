// Stand-in for Android (Mono.Android): the size and density of the screen.
namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }
	}
}

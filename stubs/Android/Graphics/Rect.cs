// Stand-in for Android (Mono.Android): a rectangle in whole pixels.
namespace Android.Graphics
{
	public class Rect : Java.Lang.Object
	{
		public Rect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; }

		public int Top { get; }

		public int Right { get; }

		public int Bottom { get; }
	}
}

// Stand-in for Android (Mono.Android): something that draws itself within its bounds.
namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public Rect Bounds { get; private set; } = new Rect(0, 0, 0, 0);

		public int Alpha { get; set; } = 255;

		public void SetBounds(int left, int top, int right, int bottom)
		{
			Bounds = new Rect(left, top, right, bottom);
		}

		public abstract void Draw(Canvas canvas);
	}
}

// Stand-in for Android (Mono.Android): a drawable that shows a bitmap stretched over its bounds.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
	public class BitmapDrawable : Drawable
	{
		private readonly Bitmap bitmap;

		public BitmapDrawable(Resources res, Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public override void Draw(Canvas canvas)
		{
			using (var paint = new Paint())
			{
				paint.Alpha = Alpha;
				canvas.DrawBitmap(bitmap, null, Bounds, paint);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				bitmap.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

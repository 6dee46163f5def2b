// Stand-in for Android (Mono.Android): a view that shows a drawable stretched over its bounds.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
	public class ImageView : View
	{
		private Drawable drawable;

		public ImageView(Context context) : base(context)
		{
		}

		public void SetImageDrawable(Drawable drawable)
		{
			this.drawable = drawable;
		}

		protected override void OnDraw(Canvas canvas)
		{
			if (drawable != null)
			{
				drawable.SetBounds(0, 0, Width, Height);
				drawable.Draw(canvas);
			}
		}
	}
}

// Stand-in for Android (Mono.Android): a view that shows one line of text, centred.
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView(Context context) : base(context)
		{
		}

		public string Text { get; set; } = "";

		protected override void OnDraw(Canvas canvas)
		{
			using (var paint = new Paint())
			{
				paint.Color = Color.Black;
				paint.TextSize = 24f;
				paint.TextAlign = Paint.Align.Center;
				canvas.DrawText(Text, Width / 2f, Height / 2f - (paint.Descent() + paint.Ascent()) / 2f, paint);
			}
		}
	}
}

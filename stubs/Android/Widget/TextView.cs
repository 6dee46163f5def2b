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

		public float TextSize { get; set; } = 24f;

		protected override void OnDraw(Canvas canvas)
		{
			using (var paint = new Paint())
			{
				paint.Color = Color.Black;
				paint.TextSize = TextSize;
				paint.TextAlign = Paint.Align.Center;
				canvas.DrawText(Text, Width / 2f, Height / 2f - (paint.Descent() + paint.Ascent()) / 2f, paint);
			}
		}
	}
}

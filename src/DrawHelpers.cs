using Android.Graphics;

namespace LogicGames3
{
	public static class DrawHelpers
	{
		public static Paint CreateDrawPaint(Color colour, int strokeWidth, float alpha = 1f)
		{
			var paint = CreateFillPaint(colour, alpha);
			paint.SetStyle(Paint.Style.Stroke);
			paint.StrokeWidth = strokeWidth;
			return paint;
		}

		public static Paint CreateFillPaint(Color colour, float alpha = 1f, bool antiAlias = true)
		{
			var paint = new Paint();
			paint.Color = colour;
			paint.Alpha = (int)(alpha * colour.A);
			paint.AntiAlias = antiAlias;
			paint.SetStyle(Paint.Style.Fill);
			return paint;
		}
	}
}

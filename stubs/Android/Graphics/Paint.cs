// Stand-in for Android (Mono.Android): how to draw (colour, stroke, text), handed to SkiaSharp.
using SkiaSharp;

namespace Android.Graphics
{
	public class Paint : Java.Lang.Object
	{
		/// <summary>
		/// Antialiasing starts on here; a new Android Paint starts with it off.
		/// </summary>
		internal readonly SKPaint skPaint = new SKPaint { IsAntialias = true };
		internal readonly SKFont skFont = new SKFont();

		public enum Style
		{
			Fill,
			Stroke
		}

		public enum Align
		{
			Left,
			Center,
			Right
		}

		public Color Color
		{
			get { return new Color(skPaint.Color.Red, skPaint.Color.Green, skPaint.Color.Blue, skPaint.Color.Alpha); }
			set { skPaint.Color = new SKColor(value.R, value.G, value.B, value.A); }
		}

		public int Alpha
		{
			get { return skPaint.Color.Alpha; }
			set { skPaint.Color = skPaint.Color.WithAlpha((byte)value); }
		}

		public float StrokeWidth
		{
			get { return skPaint.StrokeWidth; }
			set { skPaint.StrokeWidth = value; }
		}

		public bool AntiAlias
		{
			get { return skPaint.IsAntialias; }
			set { skPaint.IsAntialias = value; }
		}

		public float TextSize
		{
			get { return skFont.Size; }
			set { skFont.Size = value; }
		}

		public Align TextAlign { get; set; }

		public void SetStyle(Style style)
		{
			skPaint.Style = style == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.Fill;
		}

		public float Ascent()
		{
			return skFont.Metrics.Ascent;
		}

		public float Descent()
		{
			return skFont.Metrics.Descent;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				skPaint.Dispose();
				skFont.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

using System;
using System.Drawing;
using Android.Content;
using Android.Views;
using Canvas = Android.Graphics.Canvas;
using Paint = Android.Graphics.Paint;

namespace LogicGames3
{
	// A round marker with a short text in the middle, drawn in the brushes it is given; placed by Frame or FrameF.
	public class Ellipse : View
	{
		private readonly string text;
		private readonly ContentBrush borderBrush;
		private readonly ContentBrush fillBrush;
		private readonly ContentBrush textBrush;

		public Ellipse(Context context, string text, ContentBrush borderBrush, ContentBrush fillBrush, ContentBrush textBrush) : base(context)
		{
			this.text = text;
			this.borderBrush = borderBrush;
			this.fillBrush = fillBrush;
			this.textBrush = textBrush;
		}

		public Rectangle Frame
		{
			get { return new Rectangle(Left, Top, Width, Height); }
			set { Layout(value.Left, value.Top, value.Right, value.Bottom); }
		}

		public RectangleF FrameF
		{
			get { return new RectangleF(Left, Top, Width, Height); }
			set { Frame = Rectangle.Round(value); }
		}

		protected override void OnDraw(Canvas canvas)
		{
			float radius = Math.Min(Width, Height) / 2f;
			using (Paint fill = DrawHelpers.CreateFillPaint(AllColoursHelper.GetColour(fillBrush)))
			using (Paint border = DrawHelpers.CreateDrawPaint(AllColoursHelper.GetColour(borderBrush), Math.Max(1, (int)(radius / 5))))
			using (Paint textPaint = DrawHelpers.CreateFillPaint(AllColoursHelper.GetColour(textBrush)))
			{
				canvas.DrawCircle(Width / 2f, Height / 2f, radius, fill);
				canvas.DrawCircle(Width / 2f, Height / 2f, radius - border.StrokeWidth / 2, border);
				textPaint.TextSize = radius * 1.6f;
				textPaint.TextAlign = Paint.Align.Center;
				canvas.DrawText(text, Width / 2f, Height / 2f - (textPaint.Descent() + textPaint.Ascent()) / 2, textPaint);
			}
		}
	}
}

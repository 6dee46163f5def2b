// Stand-in for Android (Mono.Android): draws onto a bitmap through SkiaSharp.
using SkiaSharp;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		private readonly SKCanvas skCanvas;

		public Canvas(Bitmap bitmap)
		{
			skCanvas = new SKCanvas(bitmap.skBitmap);
		}

		public void DrawColor(Color color)
		{
			using (var paint = new Paint())
			{
				paint.Color = color;
				skCanvas.DrawPaint(paint.skPaint);
			}
		}

		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
		{
			skCanvas.DrawLine(startX, startY, stopX, stopY, paint.skPaint);
		}

		public void DrawCircle(float cx, float cy, float radius, Paint paint)
		{
			skCanvas.DrawCircle(cx, cy, radius, paint.skPaint);
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
			skCanvas.DrawRect(SKRect.Create(left, top, right - left, bottom - top), paint.skPaint);
		}

		public void DrawText(string text, float x, float y, Paint paint)
		{
			var align = paint.TextAlign == Paint.Align.Center ? SKTextAlign.Center : paint.TextAlign == Paint.Align.Right ? SKTextAlign.Right : SKTextAlign.Left;
			skCanvas.DrawText(text, x, y, align, paint.skFont, paint.skPaint);
		}

		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
		{
			var source = src == null ? SKRect.Create(bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom);
			skCanvas.DrawBitmap(bitmap.skBitmap, source, new SKRect(dst.Left, dst.Top, dst.Right, dst.Bottom), paint?.skPaint);
		}

		public int Save()
		{
			return skCanvas.Save();
		}

		public int SaveLayerAlpha(float left, float top, float right, float bottom, int alpha)
		{
			using (var paint = new SKPaint { Color = SKColors.Black.WithAlpha((byte)alpha) })
			{
				return skCanvas.SaveLayer(new SKRect(left, top, right, bottom), paint);
			}
		}

		/// <summary>
		/// Always returns true here; Android returns whether the resulting clip is non-empty.
		/// </summary>
		public bool ClipRect(float left, float top, float right, float bottom)
		{
			skCanvas.ClipRect(new SKRect(left, top, right, bottom));
			return true;
		}

		public void Translate(float dx, float dy)
		{
			skCanvas.Translate(dx, dy);
		}

		public void RestoreToCount(int saveCount)
		{
			skCanvas.RestoreToCount(saveCount);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				skCanvas.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

// Stand-in for Android (Mono.Android): a picture in memory, held by SkiaSharp.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public class Bitmap : Java.Lang.Object
	{
		internal readonly SKBitmap skBitmap;

		internal Bitmap(SKBitmap skBitmap)
		{
			this.skBitmap = skBitmap;
		}

		public int Width
		{
			get { return skBitmap.Width; }
		}

		public int Height
		{
			get { return skBitmap.Height; }
		}

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			return new Bitmap(new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Premul));
		}

		/// <summary>
		/// Always writes PNG, whatever format is given; Android's Compress uses the requested
		/// format.
		/// </summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			using (SKData data = skBitmap.Encode(SKEncodedImageFormat.Png, quality))
			{
				data.SaveTo(stream);
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				skBitmap.Dispose();
			}
			base.Dispose(disposing);
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static readonly CompressFormat Png = new CompressFormat();
		}
	}
}

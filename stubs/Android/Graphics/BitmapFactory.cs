// Stand-in for Android (Mono.Android): decodes a picture file through SkiaSharp.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public static class BitmapFactory
	{
		public static Bitmap DecodeStream(Stream stream)
		{
			SKBitmap decoded = SKBitmap.Decode(stream);
			return decoded == null ? null : new Bitmap(decoded);
		}
	}
}

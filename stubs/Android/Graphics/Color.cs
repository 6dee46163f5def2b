// Stand-in for Android (Mono.Android): an ARGB colour.
namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b) : this(r, g, b, 255)
		{
		}

		public Color(int r, int g, int b, int a)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
			A = (byte)a;
		}

		public Color(int argb) : this((argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF, (argb >> 24) & 0xFF)
		{
		}

		public byte A { get; }

		public byte R { get; }

		public byte G { get; }

		public byte B { get; }

		public static Color Transparent
		{
			get { return new Color(0, 0, 0, 0); }
		}

		public static Color Black
		{
			get { return new Color(0, 0, 0); }
		}

		public static Color White
		{
			get { return new Color(255, 255, 255); }
		}

		public static implicit operator int(Color color)
		{
			return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
		}
	}
}

using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace LogicGames3
{
	// Names the app's images and opens them from its assets.
	public static class ImageHelper
	{
		public enum ArrowColour
		{
			Finger,
			BlueBorderInverted
		}

		public static readonly string lawn2 = "TileContent/lawn_background2";

		// The eight directions clockwise from up; ArrowWeb's digits index them.
		public static readonly string[] DefaultArrows =
		{
			"Images/Arrows/up.png", "Images/Arrows/up_right.png", "Images/Arrows/right.png", "Images/Arrows/down_right.png",
			"Images/Arrows/down.png", "Images/Arrows/down_left.png", "Images/Arrows/left.png", "Images/Arrows/up_left.png"
		};

		public static readonly string[] DefaultArrowsBW =
		{
			"Images/Arrows/up_bw.png", "Images/Arrows/up_right_bw.png", "Images/Arrows/right_bw.png", "Images/Arrows/down_right_bw.png",
			"Images/Arrows/down_bw.png", "Images/Arrows/down_left_bw.png", "Images/Arrows/left_bw.png", "Images/Arrows/up_left_bw.png"
		};

		public static string GetArrow(Direction direction, ArrowColour colour)
		{
			return "Images/Arrows/" + direction.ToString().ToLowerInvariant() + "_" + colour.ToString().ToLowerInvariant() + ".png";
		}

		// A name without an extension is a .png at the root of the assets.
		public static Drawable LoadImage(Context context, string name)
		{
			string fileName = Path.HasExtension(name) ? name : name + ".png";
			using (Stream stream = context.Assets.Open(fileName))
			{
				return new BitmapDrawable(context.Resources, BitmapFactory.DecodeStream(stream));
			}
		}
	}
}

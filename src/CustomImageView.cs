using Android.Content;
using Android.Widget;

namespace LogicGames3
{
	// An image view placed by its Frame, in its parent's pixels.
	public class CustomImageView : ImageView
	{
		public CustomImageView(Context context) : base(context)
		{
		}

		public System.Drawing.Rectangle Frame
		{
			get { return new System.Drawing.Rectangle(Left, Top, Width, Height); }
			set { Layout(value.Left, value.Top, value.Right, value.Bottom); }
		}
	}
}

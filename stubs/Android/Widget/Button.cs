// Stand-in for Android (Mono.Android): a text view drawn as a grey button.
using Android.Content;
using Android.Graphics;

namespace Android.Widget
{
	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
			SetBackgroundColor(new Color(220, 220, 220));
		}
	}
}

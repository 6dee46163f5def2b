// Stand-in for Android (Mono.Android): a plain container; its children sit where the app lays them out.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}
	}
}

// Stand-in for Android (Mono.Android): an activity's window; its decor view is the root that is drawn and touched.
namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		public View DecorView { get; internal set; }
	}
}

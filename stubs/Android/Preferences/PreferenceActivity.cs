// Stand-in for Android (Mono.Android): the settings screen's base class; the pages only import it.
namespace Android.Preferences
{
	public class PreferenceActivity : Android.App.Activity
	{
	}
}

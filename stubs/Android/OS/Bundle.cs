// Stand-in for Android (Mono.Android): the saved state handed to OnCreate.
namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}
}

// Stand-in for Android (Mono.Android): thrown when an Intent names no registered activity.
namespace Android.Content
{
	public class ActivityNotFoundException : System.Exception
	{
		public ActivityNotFoundException(string message) : base(message)
		{
		}
	}
}

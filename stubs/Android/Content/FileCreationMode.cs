// Stand-in for Android (Mono.Android): how a private file or preference set is opened.
namespace Android.Content
{
	public enum FileCreationMode
	{
		Private = 0
	}
}

// Stand-in for Android (Mono.Android): posts work to the main thread; here a delayed action runs at once.
using System;

namespace Android.OS
{
	public class Handler : Java.Lang.Object
	{
		public bool PostDelayed(Action action, long delayMillis)
		{
			action();
			return true;
		}
	}
}

// Stand-in for Android (Mono.Android): registers a class as an activity, as the app's manifest would.
using System;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
	}
}

// Stand-in for Android (Mono.Android): starts activities and drives their lifecycle, as the host does.
// Only classes that carry [Activity] start, as Android starts only activities that the manifest registers.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public class Instrumentation : Java.Lang.Object
	{
		public Activity StartActivitySync(Intent intent)
		{
			Type type = Assembly.Load(intent.PackageName).GetType(intent.ClassName);
			if (type == null || !type.IsDefined(typeof(ActivityAttribute), false))
			{
				throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.ClassName);
			}
			var activity = (Activity)Activator.CreateInstance(type);
			activity.Intent = intent;
			CallActivityOnCreate(activity, null);
			return activity;
		}

		public void CallActivityOnCreate(Activity activity, Bundle icicle)
		{
			activity.PerformCreate(icicle);
		}

		public void CallActivityOnPause(Activity activity)
		{
			activity.PerformPause();
		}

		public void CallActivityOnDestroy(Activity activity)
		{
			activity.PerformDestroy();
		}
	}
}

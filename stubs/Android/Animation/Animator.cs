// Stand-in for Android (Mono.Android): an animation; here each one finishes at once: it sets its end values,
// then raises AnimationEnd.
using System;

namespace Android.Animation
{
	public abstract class Animator : Java.Lang.Object
	{
		public long StartDelay { get; set; }

		public long Duration { get; private set; }

		public event EventHandler AnimationEnd;

		public Animator SetDuration(long duration)
		{
			Duration = duration;
			return this;
		}

		public void Start()
		{
			Run();
			AnimationEnd?.Invoke(this, EventArgs.Empty);
		}

		protected abstract void Run();
	}
}

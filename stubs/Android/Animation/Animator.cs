// Stand-in for Android (Mono.Android): an animation; here each one finishes at once: it sets its end values,
// then raises AnimationEnd.
using System;

namespace Android.Animation
{
	public abstract class Animator : Java.Lang.Object
	{
		public long StartDelay { get; set; }

		public event EventHandler AnimationEnd;

		// The animation finishes at once, whatever its duration.
		public Animator SetDuration(long duration)
		{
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

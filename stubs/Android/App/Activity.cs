// Stand-in for Android (Mono.Android): one screen of the app, with its Intent, its window and its lifecycle.
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public class Activity : Context
	{
		public Intent Intent { get; set; }

		public Window Window { get; } = new Window();

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		public void SetContentView(View view)
		{
			Window.DecorView = view;
		}

		public virtual bool DispatchTouchEvent(MotionEvent ev)
		{
			return Window.DecorView != null && Window.DecorView.DispatchTouchEvent(ev);
		}

		internal void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
		}

		internal void PerformPause()
		{
			OnPause();
		}

		internal void PerformDestroy()
		{
			OnDestroy();
		}
	}
}

// Stand-in for Android (Mono.Android): a view sits where the app lays it out (no layout engine), draws itself
// through Canvas, and turns a touch into a click, or a long click when held at least 500 ms before it is lifted.
using System;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		private const long LongPressTimeout = 500;

		private bool pressed;
		private Color? backgroundColor;

		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }

		public int Left { get; private set; }

		public int Top { get; private set; }

		public int Right { get; private set; }

		public int Bottom { get; private set; }

		public int Width
		{
			get { return Right - Left; }
		}

		public int Height
		{
			get { return Bottom - Top; }
		}

		public ViewStates Visibility { get; set; } = ViewStates.Visible;

		public float Alpha { get; set; } = 1f;

		public float TranslationX { get; set; }

		public float TranslationY { get; set; }

		public event EventHandler Click;

		public event EventHandler<LongClickEventArgs> LongClick;

		public void Layout(int l, int t, int r, int b)
		{
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
		}

		public void SetBackgroundColor(Color color)
		{
			backgroundColor = color;
		}

		public void Invalidate()
		{
			// The host draws the whole screen when it takes a picture, so nothing is scheduled here.
		}

		public void Draw(Canvas canvas)
		{
			if (backgroundColor.HasValue)
			{
				canvas.DrawColor(backgroundColor.Value);
			}
			OnDraw(canvas);
			DispatchDraw(canvas);
		}

		protected virtual void OnDraw(Canvas canvas)
		{
		}

		protected virtual void DispatchDraw(Canvas canvas)
		{
		}

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			return OnTouchEvent(e);
		}

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (Click == null && LongClick == null)
			{
				return false;
			}
			switch (e.Action)
			{
				case MotionEventActions.Down:
					pressed = true;
					break;
				case MotionEventActions.Move:
					pressed = pressed && e.GetX() >= 0 && e.GetY() >= 0 && e.GetX() < Width && e.GetY() < Height;
					break;
				case MotionEventActions.Up:
					if (pressed)
					{
						pressed = false;
						if (e.EventTime - e.DownTime >= LongPressTimeout && LongClick != null)
						{
							var args = new LongClickEventArgs(true);
							LongClick(this, args);
							if (args.Handled)
							{
								break;
							}
						}
						Click?.Invoke(this, EventArgs.Empty);
					}
					break;
				case MotionEventActions.Cancel:
					pressed = false;
					break;
			}
			return true;
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}
	}
}

// Stand-in for Android (Mono.Android): draws its children at their positions and hands a touch to the topmost
// child under it that takes it, after asking its own OnInterceptTouchEvent.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
	public class ViewGroup : View
	{
		private readonly List<View> children = new List<View>();
		private View touchTarget;
		private bool intercepted;

		public ViewGroup(Context context) : base(context)
		{
		}

		public int ChildCount
		{
			get { return children.Count; }
		}

		public View GetChildAt(int index)
		{
			return children[index];
		}

		public void AddView(View child)
		{
			AddView(child, children.Count);
		}

		public void AddView(View child, int index)
		{
			// There is no parent check, so adding a view twice lists it twice; Android throws when
			// the child already has a parent.
			children.Insert(index, child);
		}

		public void RemoveView(View view)
		{
			children.Remove(view);
		}

		public virtual bool OnInterceptTouchEvent(MotionEvent ev)
		{
			return false;
		}

		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				touchTarget = null;
				intercepted = false;
			}
			if (!intercepted && (e.Action == MotionEventActions.Down || touchTarget != null) && OnInterceptTouchEvent(e))
			{
				intercepted = true;
				if (touchTarget != null)
				{
					MotionEvent cancel = ForChild(e, touchTarget);
					cancel.Action = MotionEventActions.Cancel;
					touchTarget.DispatchTouchEvent(cancel);
					touchTarget = null;
					return true;
				}
			}
			if (intercepted)
			{
				return OnTouchEvent(e);
			}
			if (e.Action == MotionEventActions.Down)
			{
				for (int i = children.Count - 1; i >= 0 && touchTarget == null; i--)
				{
					View child = children[i];
					// Hit-testing and ForChild use Left and Top only and ignore TranslationX and
					// TranslationY, which drawing here applies; Android counts a child's
					// translation in both.
					bool under = e.GetX() >= child.Left && e.GetX() < child.Right && e.GetY() >= child.Top && e.GetY() < child.Bottom;
					if (child.Visibility == ViewStates.Visible && under && child.DispatchTouchEvent(ForChild(e, child)))
					{
						touchTarget = child;
					}
				}
				return touchTarget != null || OnTouchEvent(e);
			}
			if (touchTarget != null)
			{
				return touchTarget.DispatchTouchEvent(ForChild(e, touchTarget));
			}
			return OnTouchEvent(e);
		}

		protected override void DispatchDraw(Canvas canvas)
		{
			foreach (View child in children.ToArray())
			{
				if (child.Visibility != ViewStates.Visible)
				{
					continue;
				}
				int saveCount = canvas.Save();
				canvas.Translate(child.Left + child.TranslationX, child.Top + child.TranslationY);
				canvas.ClipRect(0, 0, child.Width, child.Height);
				if (child.Alpha < 1f)
				{
					canvas.SaveLayerAlpha(0, 0, child.Width, child.Height, (int)(child.Alpha * 255));
				}
				child.Draw(canvas);
				canvas.RestoreToCount(saveCount);
			}
		}

		private static MotionEvent ForChild(MotionEvent e, View child)
		{
			MotionEvent copy = MotionEvent.Obtain(e);
			copy.OffsetLocation(-child.Left, -child.Top);
			return copy;
		}
	}
}

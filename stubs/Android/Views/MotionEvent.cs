// Stand-in for Android (Mono.Android): one touch event, in the coordinates of the view that receives it.
namespace Android.Views
{
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		private float x;
		private float y;

		public MotionEventActions Action { get; set; }

		public long DownTime { get; private set; }

		public long EventTime { get; private set; }

		/// <summary>
		/// metaState is dropped here; Android keeps it on the event.
		/// </summary>
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
		{
			return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
		}

		public static MotionEvent Obtain(MotionEvent other)
		{
			return Obtain(other.DownTime, other.EventTime, other.Action, other.x, other.y, 0);
		}

		public float GetX()
		{
			return x;
		}

		public float GetY()
		{
			return y;
		}

		public void OffsetLocation(float deltaX, float deltaY)
		{
			x += deltaX;
			y += deltaY;
		}
	}
}

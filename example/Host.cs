using System;
using System.Globalization;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace LogicGames3.Example
{
	// Does the host's part for a page: starts it with its puzzle, delivers what a finger does, reopens it, and
	// saves the screen.
	public class Host
	{
		private const int StepsPerSwipe = 10;

		private readonly Instrumentation instrumentation = new Instrumentation();
		private readonly Intent intent;
		private long clock;

		public Host(string game, string[] puzzleDetails)
		{
			intent = new Intent().SetClassName("LogicGames3", "LogicGames3." + game + "BoardPage").PutExtra("PuzzleDetails", puzzleDetails);
			Page = instrumentation.StartActivitySync(intent);
		}

		public Activity Page { get; private set; }

		// One line of a moves file: tap X Y; swipe X1 Y1 X2 Y2 MS; press TEXT; reopen; shot NAME.
		public void Run(string move)
		{
			string[] words = move.Split(' ');
			float[] numbers = Array.ConvertAll(words, word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0);
			switch (words[0])
			{
				case "tap":
					Swipe(numbers[1], numbers[2], numbers[1], numbers[2], 50);
					break;
				case "swipe":
					Swipe(numbers[1], numbers[2], numbers[3], numbers[4], (long)numbers[5]);
					break;
				case "press":
					Press(move.Substring("press ".Length));
					break;
				case "reopen":
					Reopen();
					break;
				case "shot":
					Shot(words[1] + ".png");
					break;
				default:
					throw new ArgumentException("Unknown move: " + move);
			}
		}

		// Down, then moves along the way, then up MS later; the same point is a tap, or a long press from 500 ms.
		public void Swipe(float x1, float y1, float x2, float y2, long ms)
		{
			long downTime = clock;
			Touch(downTime, downTime, MotionEventActions.Down, x1, y1);
			if (x1 != x2 || y1 != y2)
			{
				for (int i = 1; i <= StepsPerSwipe; i++)
				{
					Touch(downTime, downTime + ms * i / (StepsPerSwipe + 1), MotionEventActions.Move, x1 + (x2 - x1) * i / StepsPerSwipe, y1 + (y2 - y1) * i / StepsPerSwipe);
				}
			}
			Touch(downTime, downTime + ms, MotionEventActions.Up, x2, y2);
			clock = downTime + ms + 100;
		}

		// Taps the shown button whose text is TEXT.
		public void Press(string text)
		{
			float[] centre = FindButton(Page.Window.DecorView, text, 0, 0);
			if (centre == null)
			{
				throw new ArgumentException("No button shows " + text);
			}
			Swipe(centre[0], centre[1], centre[0], centre[1], 50);
		}

		// The page is paused and closed, then started again with the same Intent.
		public void Reopen()
		{
			instrumentation.CallActivityOnPause(Page);
			instrumentation.CallActivityOnDestroy(Page);
			Page.Dispose();
			Page = instrumentation.StartActivitySync(intent);
		}

		public void Shot(string fileName)
		{
			View screen = Page.Window.DecorView;
			using (Bitmap bitmap = Bitmap.CreateBitmap(screen.Width, screen.Height, Bitmap.Config.Argb8888))
			using (var canvas = new Canvas(bitmap))
			using (FileStream file = File.Create(fileName))
			{
				screen.Draw(canvas);
				bitmap.Compress(Bitmap.CompressFormat.Png, 100, file);
			}
		}

		private void Touch(long downTime, long eventTime, MotionEventActions action, float x, float y)
		{
			Page.DispatchTouchEvent(MotionEvent.Obtain(downTime, eventTime, action, x, y, 0));
		}

		private static float[] FindButton(View view, string text, float left, float top)
		{
			if (view.Visibility != ViewStates.Visible)
			{
				return null;
			}
			left += view.Left;
			top += view.Top;
			if (view is Button button && button.Text == text)
			{
				return new float[] { left + view.Width / 2f, top + view.Height / 2f };
			}
			if (view is ViewGroup group)
			{
				for (int i = group.ChildCount - 1; i >= 0; i--)
				{
					float[] centre = FindButton(group.GetChildAt(i), text, left, top);
					if (centre != null)
					{
						return centre;
					}
				}
			}
			return null;
		}
	}
}

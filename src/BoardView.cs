using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	// The board (the page's MiddleBarView): it holds the tiles, draws the region borders over them and, with
	// InterceptDragging, reports a touch that moves across it as a drag (in board pixels); a touch that does not
	// move still reaches its tile.
	public class BoardView : FrameLayout
	{
		private const float DragSlop = 8f;

		private readonly List<KeyValuePair<float[], Paint>> borderLines = new List<KeyValuePair<float[], Paint>>();
		private bool dragging;

		public BoardView(Context context) : base(context)
		{
		}

		public event EventHandler DragStarted;

		public event EventHandler DragMoved;

		public event EventHandler DragEnded;

		public System.Drawing.Rectangle Frame
		{
			get { return new System.Drawing.Rectangle(Left, Top, Width, Height); }
		}

		public Color BackgroundColor
		{
			set { SetBackgroundColor(value); }
		}

		public bool InterceptDragging { get; set; }

		public PointF DragStart { get; private set; }

		public PointF DragPosition { get; private set; }

		public void SendToBack(View view)
		{
			RemoveView(view);
			AddView(view, 0);
		}

		internal void AddBorderLines(IEnumerable<float[]> lines, Paint paint)
		{
			foreach (float[] line in lines)
			{
				borderLines.Add(new KeyValuePair<float[], Paint>(line, paint));
			}
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			if (!InterceptDragging)
			{
				return false;
			}
			Track(ev);
			return dragging;
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (!InterceptDragging)
			{
				return false;
			}
			Track(e);
			return true;
		}

		protected override void DispatchDraw(Canvas canvas)
		{
			base.DispatchDraw(canvas);
			foreach (KeyValuePair<float[], Paint> line in borderLines)
			{
				canvas.DrawLine(line.Key[0], line.Key[1], line.Key[2], line.Key[3], line.Value);
			}
		}

		private void Track(MotionEvent e)
		{
			var position = new PointF(e.GetX(), e.GetY());
			switch (e.Action)
			{
				case MotionEventActions.Down:
					DragStart = position;
					dragging = false;
					break;
				case MotionEventActions.Move:
					if (!dragging && Math.Abs(position.X - DragStart.X) + Math.Abs(position.Y - DragStart.Y) > DragSlop)
					{
						dragging = true;
						DragStarted?.Invoke(this, EventArgs.Empty);
					}
					if (dragging)
					{
						DragPosition = position;
						DragMoved?.Invoke(this, EventArgs.Empty);
					}
					break;
				case MotionEventActions.Up:
					if (dragging)
					{
						DragPosition = position;
						dragging = false;
						DragEnded?.Invoke(this, EventArgs.Empty);
					}
					break;
			}
		}
	}
}

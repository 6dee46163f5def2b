using System;
using Android.Graphics;

namespace LogicGames3
{
	public delegate void LinePathBoardTileTapped(LinePathBoardTile sender, TileSide tapPosition);

	public delegate void LinePathBoardTileRestoreHandler(LinePathBoardTile sender);

	// A tile of a line game: its line runs from its centre to each side in its set. A tap near a side raises
	// BorderTapped with that side (None away from the sides).
	public class LinePathBoardTile : BoardTile
	{
		// The line is tileWidth * lineThicknessProportion / lineThicknessDivisor thick.
		public LinePathBoardTile(BaseBoardPage page, float tileWidth, int tileIndex, ContentBrush contentBrush = ContentBrush.Accent, float lineThicknessProportion = 1f, float lineThicknessDivisor = 8f)
			: base(page, tileWidth, tileIndex)
		{
			pathBrush = contentBrush;
			pathThickness = Math.Max(1f, tileWidth * lineThicknessProportion / lineThicknessDivisor);
		}

		public event LinePathBoardTileTapped BorderTapped;

		public event LinePathBoardTileRestoreHandler RestoreStatusTriggered;

		public bool DrawLineOnTop { get; set; } = true;

		protected override bool PathOnTop
		{
			get { return DrawLineOnTop; }
		}

		protected override void OnTapped(float x, float y)
		{
			BorderTapped?.Invoke(this, SideAt(x, y));
		}

		protected override void OnStatusRestored()
		{
			RestoreStatusTriggered?.Invoke(this);
		}

		protected override void OnDrawPath(Canvas canvas)
		{
			if (Sides == TileSide.None)
			{
				return;
			}
			float x = Width / 2f;
			float y = Height / 2f;
			using (Paint paint = CreatePathPaint())
			{
				if ((Sides & TileSide.Left) != 0)
				{
					canvas.DrawLine(x, y, 0, y, paint);
				}
				if ((Sides & TileSide.Top) != 0)
				{
					canvas.DrawLine(x, y, x, 0, paint);
				}
				if ((Sides & TileSide.Right) != 0)
				{
					canvas.DrawLine(x, y, Width, y, paint);
				}
				if ((Sides & TileSide.Bottom) != 0)
				{
					canvas.DrawLine(x, y, x, Height, paint);
				}
				paint.SetStyle(Paint.Style.Fill);
				canvas.DrawCircle(x, y, pathThickness / 2, paint);
			}
		}
	}
}

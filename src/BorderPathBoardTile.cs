using System;
using Android.Graphics;

namespace LogicGames3
{
	public delegate bool BorderPathBoardTileTapped(BorderPathBoardTile sender, TileSide tapPosition);

	public delegate void BorderPathBoardTileRestoreHandler(BorderPathBoardTile sender);

	// A tile of a border game: MarkedBorderPath is the set of its sides that are marked. A tap near a side raises
	// BorderTapped with that side (None away from the sides).
	public class BorderPathBoardTile : BoardTile
	{
		public BorderPathBoardTile(BaseBoardPage page, float tileWidth, int tileIndex, ContentBrush contentBrush, float lineThicknessProportion)
			: base(page, tileWidth, tileIndex)
		{
			pathBrush = contentBrush;
			pathThickness = Math.Max(1f, tileWidth * lineThicknessProportion / 8f);
		}

		public event BorderPathBoardTileTapped BorderTapped;

		public event BorderPathBoardTileRestoreHandler RestoreBorderTriggered;

		public TileSide MarkedBorderPath
		{
			get { return Sides; }
		}

		protected override void OnTapped(float x, float y)
		{
			BorderTapped?.Invoke(this, SideAt(x, y));
		}

		protected override void OnStatusRestored()
		{
			RestoreBorderTriggered?.Invoke(this);
		}

		protected override void OnDrawPath(Canvas canvas)
		{
			float inset = pathThickness / 2;
			using (Paint paint = CreatePathPaint())
			{
				if ((Sides & TileSide.Left) != 0)
				{
					canvas.DrawLine(inset, 0, inset, Height, paint);
				}
				if ((Sides & TileSide.Top) != 0)
				{
					canvas.DrawLine(0, inset, Width, inset, paint);
				}
				if ((Sides & TileSide.Right) != 0)
				{
					canvas.DrawLine(Width - inset, 0, Width - inset, Height, paint);
				}
				if ((Sides & TileSide.Bottom) != 0)
				{
					canvas.DrawLine(0, Height - inset, Width, Height - inset, paint);
				}
			}
		}
	}
}

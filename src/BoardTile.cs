/*
 * A board square drawn as a View. It holds a list of possible contents with an index into it,
 * fixed background and foreground layer slots, a set of sides and a border style, and redraws when
 * any of these change. Touches come in through OnTouchEvent, which records the down point.
 * Android's Click and LongClick then raise Tapped, through the overridable OnTapped, and Held. The
 * content-changing methods return a TileStatus pair of before and after states, which the page
 * keeps as undoable moves; RestoreStatus puts such a state back.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Graphics;
using Android.Views;

namespace LogicGames3
{
	// One tile of the board. It shows one of its possible contents (a new tile shows content 0), with up to three
	// background layers under it and two foreground layers over it, and its grid border. A short touch raises
	// Tapped, a long one Held.
	public class BoardTile : View
	{
		/// <summary>
		/// Fixed slots: the SetBackgroundItem methods write slots 0 to 2 and are drawn in array
		/// order, so slot 0 lies lowest. Empty slots are skipped when drawing.
		/// </summary>
		private readonly BoardTileContent[] backgroundItems = new BoardTileContent[3];
		private readonly BoardTileContent[] foregroundItems = new BoardTileContent[2];
		private int contentIndex;
		private TileSide sides;
		/// <summary>
		/// Only MinTileBorders draws the thin frame in OnDraw; any other value draws none here.
		/// </summary>
		private TileBorders borders = TileBorders.MinTileBorders;
		private Color backgroundColor;
		/// <summary>
		/// Click carries no position, so the Down point stored here is what OnTapped receives.
		/// </summary>
		private float downX;
		private float downY;

		// The brush and thickness of a line or border tile's path.
		private protected ContentBrush pathBrush;
		private protected float pathThickness;

		public BoardTile(BaseBoardPage page, float tileWidth, int tileIndex) : base(page)
		{
			Index = tileIndex;
			TileWidth = tileWidth;
			BackgroundColor = AllColoursHelper.GetColour(ContentBrush.Background);
			Click += (sender, e) => OnTapped(downX, downY);
			LongClick += (sender, e) =>
			{
				// With no Held handler the long press is left unhandled, so Android treats the
				// release as a click and Tapped fires instead.
				e.Handled = Held != null;
				Held?.Invoke(this, EventArgs.Empty);
			};
		}

		public event EventHandler Tapped;

		public event EventHandler Held;

		public event EventHandler ContentChanged;

		public int Index { get; }

		internal float TileWidth { get; }

		internal int Row { get; set; }

		internal int Column { get; set; }

		public List<BoardTileContent> PossibleContentItems { get; } = new List<BoardTileContent>();

		public int ContentIndex
		{
			get { return contentIndex; }
			set
			{
				// There is no range check. An index past the list leaves CurrentContent null.
				// ContentChanged fires even when the value is unchanged.
				contentIndex = value;
				Invalidate();
				ContentChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public BoardTileContent CurrentContent
		{
			// Past the end this gives null, which draws nothing and reads as EmptyUndefined.
			get { return contentIndex < PossibleContentItems.Count ? PossibleContentItems[contentIndex] : null; }
		}

		public BoardTileContentType CurrentContentType
		{
			get { return CurrentContent == null ? BoardTileContentType.EmptyUndefined : CurrentContent.ContentType; }
		}

		// Background text layers are drawn small in the tile's corner, as a notation.
		public bool BackgroundTextAsNotation { get; set; }

		public Color BackgroundColor
		{
			get { return backgroundColor; }
			set
			{
				backgroundColor = value;
				SetBackgroundColor(value);
			}
		}

		public System.Drawing.Rectangle Frame
		{
			get { return new System.Drawing.Rectangle(Left, Top, Width, Height); }
		}

		public Point Center
		{
			get { return new Point(Left + Width / 2, Top + Height / 2); }
		}

		// The characters of the tile's note, kept in its Note content.
		internal string Note
		{
			// Without a Note content the getter gives null and the setter stores nothing, though
			// it still redraws.
			get { return NoteContent()?.Text; }
			set
			{
				BoardTileContent note = NoteContent();
				if (note != null)
				{
					note.Text = value;
				}
				Invalidate();
			}
		}

		// The lines of a line tile, or the marked borders of a border tile.
		internal TileSide Sides
		{
			get { return sides; }
			set
			{
				sides = value;
				Invalidate();
			}
		}

		// Whether the tile's path is drawn over its foreground layers.
		protected virtual bool PathOnTop
		{
			get { return true; }
		}

		/// <summary>
		/// The order of calls sets the cycle order: the first content added is index 0, the one a
		/// new tile shows.
		/// </summary>
		public BoardTileContent AddPossibleContent(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f)
		{
			var content = new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity);
			PossibleContentItems.Add(content);
			Invalidate();
			return content;
		}

		// Background layer 1; like every layer it is drawn over the tile's background colour (drawOnTop).
		public BoardTileContent SetBackgroundItem(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f, bool drawOnTop = false)
		{
			return SetLayer(backgroundItems, 0, new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity));
		}

		public BoardTileContent SetBackgroundItem2(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f)
		{
			return SetLayer(backgroundItems, 1, new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity));
		}

		public BoardTileContent SetBackgroundItem3(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f)
		{
			return SetLayer(backgroundItems, 2, new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity));
		}

		public BoardTileContent SetForegroundItemOnTop(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f)
		{
			return SetLayer(foregroundItems, 0, new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity));
		}

		public BoardTileContent SetForegroundItemOnTop2(BoardTileContentType type, string text = null, string imageFilePath = null, ContentBrush contentBrush = ContentBrush.Normal, FillShape fillShape = FillShape.Square, float opacity = 1f)
		{
			return SetLayer(foregroundItems, 1, new BoardTileContent(type, text, imageFilePath, contentBrush, fillShape, opacity));
		}

		public void SetBackground(Color colour)
		{
			BackgroundColor = colour;
		}

		public void SetBackground(ContentBrush brush)
		{
			BackgroundColor = AllColoursHelper.GetColour(brush);
		}

		public void SetBorder(TileBorders borders)
		{
			this.borders = borders;
			Invalidate();
		}

		public void CycleContent()
		{
			if (PossibleContentItems.Count > 0)
			{
				// Wraps round: with 3 contents, index 2 goes to 0. An empty list changes nothing
				// and raises no event.
				ContentIndex = (contentIndex + 1) % PossibleContentItems.Count;
			}
		}

		public TileStatus SetContentIndex(int index)
		{
			// The status before and the status after are paired, so Undo can put the previous one
			// back.
			var previousStatus = new TileStatus(this);
			ContentIndex = index;
			return new TileStatus(this, previousStatus);
		}

		public TileStatus SelectContentType(BoardTileContentType type)
		{
			return Select(content => content.ContentType == type);
		}

		// The sure-empty content, or the undefined one where the tile has none.
		public TileStatus SelectEmptySure()
		{
			// Tiles without a sure-empty content fall back to the undefined one.
			bool hasEmptySure = PossibleContentItems.Exists(content => content.ContentType == BoardTileContentType.EmptySure);
			return SelectContentType(hasEmptySure ? BoardTileContentType.EmptySure : BoardTileContentType.EmptyUndefined);
		}

		public TileStatus SelectImage()
		{
			return SelectContentType(BoardTileContentType.Image);
		}

		public TileStatus SelectFullShape(FillShape shape)
		{
			// Both the type and the shape must match, so a FullSure content of another shape is
			// not chosen.
			return Select(content => content.ContentType == BoardTileContentType.FullSure && content.FillShape == shape);
		}

		public TileStatus SelectTextFixedValue(string value)
		{
			return Select(content => content.ContentType == BoardTileContentType.TextFixed && content.Text == value);
		}

		public void SetTextEditableValue(string value)
		{
			// This needs a TextEditable content among the possible contents.
			EditableContent().Text = value;
			Invalidate();
		}

		public void SetTextEditableValue(string value, ContentBrush brush)
		{
			// The brush is set before the text, so the one Invalidate in the other overload
			// redraws both.
			EditableContent().ContentBrush = brush;
			SetTextEditableValue(value);
		}

		public string GetCurrentEditableTextValue()
		{
			return EditableContent().Text;
		}

		public string GetCurrentFixedTextValue()
		{
			// This gives the current content's text whatever its type; it needs a current content
			// to exist.
			return CurrentContent.Text;
		}

		// Puts the tile back as the status has it; with raiseEvents, ContentChanged and the restore events of line
		// and border tiles follow.
		public void RestoreStatus(TileStatus status, bool raiseEvents)
		{
			// Writing the field bypasses the ContentIndex setter, so ContentChanged fires only
			// under raiseEvents. The redraw comes from the Note and Sides setters that follow.
			contentIndex = status.ContentIndex;
			Note = status.Note;
			Sides = status.Sides;
			if (raiseEvents)
			{
				ContentChanged?.Invoke(this, EventArgs.Empty);
				OnStatusRestored();
			}
		}

		public void Blink(BlinkType blinkType = BlinkType.Opacity, Action onBlinkStart = null, Action onBlinkEnd = null)
		{
			// onBlinkStart runs before the animation starts; onBlinkEnd runs when it ends.
			onBlinkStart?.Invoke();
			// Alpha goes 1 to 0.2 and back to 1 over 600 ms.
			Animator animator = ObjectAnimator.OfFloat(this, "alpha", 1f, 0.2f, 1f).SetDuration(600);
			animator.AnimationEnd += (sender, e) => onBlinkEnd?.Invoke();
			animator.Start();
		}

		public void FadeIn()
		{
			ObjectAnimator.OfFloat(this, "alpha", 0f, 1f).SetDuration(300).Start();
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				downX = e.GetX();
				downY = e.GetY();
			}
			// The base handler detects click and long click from the whole gesture.
			return base.OnTouchEvent(e);
		}

		protected virtual void OnTapped(float x, float y)
		{
			Tapped?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnStatusRestored()
		{
		}

		// The side whose outer quarter of the tile holds the point, or None.
		protected TileSide SideAt(float x, float y)
		{
			// These are the distances to the left, top, right and bottom edges. With Width 100,
			// (10, 50) gives 10, 50, 90, 50, so Left is nearest and 10 < 25 picks it; (40, 50)
			// gives 40, which is not under 25, so None. On ties IndexOf picks the first of Left,
			// Top, Right and Bottom. The quarter uses Width for both axes.
			float[] distances = { x, y, Width - x, Height - y };
			TileSide[] sides = { TileSide.Left, TileSide.Top, TileSide.Right, TileSide.Bottom };
			int nearest = Array.IndexOf(distances, Math.Min(Math.Min(distances[0], distances[1]), Math.Min(distances[2], distances[3])));
			return distances[nearest] < Width / 4f ? sides[nearest] : TileSide.None;
		}

		protected override void OnDraw(Canvas canvas)
		{
			// Drawing order, bottom to top: background layers, current content, thin frame, then
			// path and foreground layers in the order PathOnTop chooses.
			foreach (BoardTileContent item in backgroundItems)
			{
				DrawItem(canvas, item, BackgroundTextAsNotation);
			}
			DrawItem(canvas, CurrentContent, false);
			if (borders == TileBorders.MinTileBorders)
			{
				using (Paint paint = DrawHelpers.CreateDrawPaint(AllColoursHelper.GetColour(ContentBrush.Lighter), 1))
				{
					canvas.DrawRect(0.5f, 0.5f, Width - 0.5f, Height - 0.5f, paint);
				}
			}
			if (!PathOnTop)
			{
				OnDrawPath(canvas);
			}
			foreach (BoardTileContent item in foregroundItems)
			{
				DrawItem(canvas, item, false);
			}
			if (PathOnTop)
			{
				OnDrawPath(canvas);
			}
		}

		protected virtual void OnDrawPath(Canvas canvas)
		{
		}

		private protected Paint CreatePathPaint()
		{
			// Thickness is rounded to whole pixels: 2.5 gives 2 and 3.5 gives 4, since Math.Round
			// rounds halves to even.
			return DrawHelpers.CreateDrawPaint(AllColoursHelper.GetColour(pathBrush), (int)Math.Round(pathThickness));
		}

		private void DrawItem(Canvas canvas, BoardTileContent item, bool asNotation)
		{
			if (item == null)
			{
				return;
			}
			float w = Width;
			float h = Height;
			if (item.ImageSource != null)
			{
				if (item.Image == null)
				{
					// The image is loaded on first draw and kept on the content for later draws.
					item.Image = ImageHelper.LoadImage(Context, item.ImageSource);
				}
				// With ImageZoom 0.8 and w 100, inset is 10, so the image spans 10 to 90. The same
				// inset is used vertically.
				float inset = w * (1 - item.ImageZoom) / 2;
				item.Image.SetBounds((int)inset, (int)inset, (int)(w - inset), (int)(h - inset));
				// Opacity 0 to 1 becomes drawable alpha 0 to 255; 0.5 gives 127.
				item.Image.Alpha = (int)(item.Opacity * 255);
				item.Image.Draw(canvas);
			}
			using (Paint paint = DrawHelpers.CreateFillPaint(AllColoursHelper.GetColour(item.ContentBrush), item.Opacity))
			{
				switch (item.ContentType)
				{
					case BoardTileContentType.EmptySure:
						// A sure-empty tile with an image shows just the image; otherwise it shows
						// a dot of radius w/12.
						if (item.ImageSource == null)
						{
							canvas.DrawCircle(w / 2, h / 2, w / 12, paint);
						}
						break;
					case BoardTileContentType.FullSure:
						DrawShape(canvas, item.FillShape, paint);
						break;
					case BoardTileContentType.Note:
						paint.TextSize = h * 0.25f;
						string note = item.Text ?? "";
						// Notes wrap every 4 characters: "12345" draws "1234" on the first line
						// and "5" on the second, each baseline one text size lower.
						for (int line = 0; line * 4 < note.Length; line++)
						{
							canvas.DrawText(note.Substring(line * 4, Math.Min(4, note.Length - line * 4)), w * 0.08f, h * 0.06f + (line + 1) * paint.TextSize, paint);
						}
						break;
					case BoardTileContentType.TextFixed:
					case BoardTileContentType.TextEditable:
						if (string.IsNullOrEmpty(item.Text))
						{
							break;
						}
						if (asNotation)
						{
							paint.TextSize = h * 0.3f;
							// Ascent is negative, so subtracting it puts the top of the text about
							// 6% down from the tile's top edge.
							canvas.DrawText(item.Text, w * 0.08f, h * 0.06f - paint.Ascent(), paint);
							break;
						}
						paint.TextSize = h * 0.6f * item.TextScaling;
						paint.TextAlign = Paint.Align.Center;
						// Subtracting half of descent plus ascent centres the glyph box on h/2
						// before the offset is added.
						canvas.DrawText(item.Text, w / 2 + item.TextOffset.X, h / 2 - (paint.Descent() + paint.Ascent()) / 2 + item.TextOffset.Y, paint);
						break;
				}
			}
		}

		private void DrawShape(Canvas canvas, FillShape shape, Paint paint)
		{
			float w = Width;
			float h = Height;
			switch (shape)
			{
				case FillShape.Square:
					canvas.DrawRect(w * 0.1f, h * 0.1f, w * 0.9f, h * 0.9f, paint);
					break;
				case FillShape.Circle:
					canvas.DrawCircle(w / 2, h / 2, w * 0.4f, paint);
					break;
				case FillShape.EmptyCircle:
					// The stroke style turns the fill paint into a ring of width w/15.
					paint.SetStyle(Paint.Style.Stroke);
					paint.StrokeWidth = w / 15;
					canvas.DrawCircle(w / 2, h / 2, w * 0.38f, paint);
					break;
				default:
					// Every other shape draws a diagonal: DiagonalTLBR runs from (0,0) to (w,h),
					// and the rest from (w,0) to (0,h).
					paint.StrokeWidth = w / 10;
					bool topLeftToBottomRight = shape == FillShape.DiagonalTLBR;
					canvas.DrawLine(topLeftToBottomRight ? 0 : w, 0, topLeftToBottomRight ? w : 0, h, paint);
					break;
			}
		}

		private BoardTileContent SetLayer(BoardTileContent[] layers, int layer, BoardTileContent content)
		{
			// The slot is replaced outright; the content is returned so the caller can change it
			// further.
			layers[layer] = content;
			Invalidate();
			return content;
		}

		private TileStatus Select(Predicate<BoardTileContent> match)
		{
			int index = PossibleContentItems.FindIndex(match);
			// With no match the current index is kept, but a status pair is still returned and
			// ContentChanged still fires.
			return SetContentIndex(index >= 0 ? index : contentIndex);
		}

		private BoardTileContent NoteContent()
		{
			// Find gives the first Note content, or null when there is none.
			return PossibleContentItems.Find(content => content.ContentType == BoardTileContentType.Note);
		}

		private BoardTileContent EditableContent()
		{
			return PossibleContentItems.Find(content => content.ContentType == BoardTileContentType.TextEditable);
		}
	}
}

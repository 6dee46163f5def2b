using Android.Graphics.Drawables;

namespace LogicGames3
{
	// One thing a tile can show: one of its possible contents, or one of its background and foreground layers.
	public class BoardTileContent
	{
		private string imageSource;

		public BoardTileContent(BoardTileContentType contentType, string text, string imageSource, ContentBrush contentBrush, FillShape fillShape, float opacity)
		{
			ContentType = contentType;
			Text = text;
			ImageSource = imageSource;
			ContentBrush = contentBrush;
			FillShape = fillShape;
			Opacity = opacity;
		}

		public BoardTileContentType ContentType { get; }

		// The text of a text content, or the characters of a note.
		public string Text { get; set; }

		public string ImageSource
		{
			get { return imageSource; }
			set
			{
				imageSource = value;
				Image = null;
			}
		}

		public ContentBrush ContentBrush { get; set; }

		public FillShape FillShape { get; }

		public float Opacity { get; set; }

		public float ImageZoom { get; set; } = 1f;

		public float TextScaling { get; set; } = 1f;

		public System.Drawing.PointF TextOffset { get; set; }

		// The picture of ImageSource, once it has been opened.
		internal Drawable Image { get; set; }
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	// The page of one game. OnCreate builds the screen (a top bar, the board, the Undo, Restart and Hint buttons,
	// the hidden note panel), reads the puzzle from the Intent's "PuzzleDetails", sets up the board and restores
	// the saved progress. Taps, notes, hints, undo and restart are recorded in puzzleStatus, which is saved when
	// the page pauses.
	public abstract class BaseBoardPage : Activity
	{
		private const string ProgressPreferences = "progress";
		private const int TopBarHeight = 80;

		private protected static readonly TileSide[] AllSides = { TileSide.Left, TileSide.Top, TileSide.Right, TileSide.Bottom };

		private readonly GameType gameType;
		private readonly string noteChars;
		private FrameLayout topBar;
		private Button infoPanelButton;
		private CustomImageView backgroundImageView;
		private BoardTile noteTile;
		private int rowCount;
		private int columnCount;

		protected string[] puzzleDetails;
		protected int boardSize;
		protected internal List<BoardTile> tiles = new List<BoardTile>();
		protected float tileWidth;
		protected string initialSetup;
		protected string solutionString;
		protected int gridRowsCount;
		protected int gridColumnsCount;
		protected float[] columnsX;
		protected float[] rowsY;
		protected bool lastRowMissing;
		protected bool allowBoardBorderTaps = true;
		protected NoteInputPanel noteInputPanel;
		protected internal PuzzleStatus puzzleStatus = new PuzzleStatus();

		protected BaseBoardPage(GameType gameType, string noteChars = null)
		{
			this.gameType = gameType;
			this.noteChars = noteChars;
		}

		public static bool LightTheme { get; set; } = true;

		public event EventHandler UndoFired;

		public event EventHandler RestartFired;

		public event EventHandler PuzzleSolved;

		protected BoardView MiddleBarView { get; private set; }

		// The board's rows and columns: the odd size's where ParseOddSize read one, else the board size.
		protected int RowCount
		{
			get { return rowCount > 0 ? rowCount : boardSize - (lastRowMissing ? 1 : 0); }
		}

		protected int ColumnCount
		{
			get { return columnCount > 0 ? columnCount : boardSize; }
		}

		protected bool NotePanelVisible
		{
			get { return noteInputPanel.Visibility == ViewStates.Visible; }
		}

		private string ProgressKey
		{
			get { return gameType + "_" + puzzleDetails[0]; }
		}

		protected abstract void SetupBoard();

		protected abstract BoardTile CreateBoardTile(int tileIndex);

		protected abstract bool CheckSolution(bool highlightError);

		protected abstract void HighlightError(BoardTile tile);

		protected virtual void OnPuzzleLoadCompleted()
		{
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			int width = Resources.DisplayMetrics.WidthPixels;
			int height = Resources.DisplayMetrics.HeightPixels;

			var root = new FrameLayout(this);
			root.Layout(0, 0, width, height);
			root.SetBackgroundColor(AllColoursHelper.GetColour(ContentBrush.Background));

			topBar = new FrameLayout(this);
			topBar.Layout(0, 0, width, TopBarHeight);
			var title = new TextView(this) { Text = gameType.ToString() };
			title.Layout(10, 10, width / 2, TopBarHeight - 10);
			topBar.AddView(title);
			root.AddView(topBar);

			MiddleBarView = new BoardView(this);
			MiddleBarView.Layout(0, TopBarHeight, width, TopBarHeight + width);
			root.AddView(MiddleBarView);

			int buttonsTop = TopBarHeight + width + 10;
			string[] buttons = { "Undo", "Restart", "Hint" };
			EventHandler[] actions = { (sender, e) => Undo(true), (sender, e) => Restart(), (sender, e) => Hint() };
			for (int i = 0; i < buttons.Length; i++)
			{
				var button = new Button(this) { Text = buttons[i] };
				button.Layout(i * width / 3 + 10, buttonsTop, (i + 1) * width / 3 - 10, buttonsTop + 60);
				button.Click += actions[i];
				root.AddView(button);
			}

			noteInputPanel = new NoteInputPanel(this);
			noteInputPanel.Layout(0, buttonsTop + 70, width, height);
			noteInputPanel.AvailableNoteChars = noteChars;
			noteInputPanel.NoteCharTapped += noteInputPanel_NoteCharTapped;
			root.AddView(noteInputPanel);
			SetContentView(root);

			puzzleDetails = Intent.GetStringArrayExtra("PuzzleDetails");
			boardSize = int.Parse(puzzleDetails[1]);
			SetupBoard();
			RestoreProgress();
			OnPuzzleLoadCompleted();
		}

		protected override void OnPause()
		{
			base.OnPause();
			using (var writer = new StringWriter())
			{
				new XmlSerializer(typeof(PuzzleStatus)).Serialize(writer, puzzleStatus);
				GetSharedPreferences(ProgressPreferences, FileCreationMode.Private).Edit().PutString(ProgressKey, writer.ToString()).Commit();
			}
		}

		// Replays each saved move in order.
		private void RestoreProgress()
		{
			string saved = GetSharedPreferences(ProgressPreferences, FileCreationMode.Private).GetString(ProgressKey, null);
			if (saved == null)
			{
				return;
			}
			var restored = (PuzzleStatus)new XmlSerializer(typeof(PuzzleStatus)).Deserialize(new StringReader(saved));
			foreach (TileStatus status in restored.Moves)
			{
				RestoreBoardTileStatusFromHistory(status);
				puzzleStatus.Add(status);
			}
			puzzleStatus.UndoCount = restored.UndoCount;
		}

		protected virtual void RestoreBoardTileStatusFromHistory(TileStatus status)
		{
			tiles[status.TileIndex].RestoreStatus(status, true);
		}

		// Takes back the last move.
		protected virtual void Undo(bool increaseUndoCount)
		{
			if (puzzleStatus.Count == 0)
			{
				return;
			}
			TileStatus status = puzzleStatus[puzzleStatus.Count - 1];
			if (status.PreviousStatus != null)
			{
				tiles[status.TileIndex].RestoreStatus(status.PreviousStatus, true);
			}
			if (increaseUndoCount)
			{
				puzzleStatus.UndoCount++;
			}
			puzzleStatus.Remove(status);
			UndoFired?.Invoke(this, EventArgs.Empty);
		}

		private void Restart()
		{
			while (puzzleStatus.Count > 0)
			{
				Undo(false);
			}
			RestartFired?.Invoke(this, EventArgs.Empty);
		}

		// Puts the first wrong tile right, then tells whether that solved the puzzle.
		private void Hint()
		{
			CheckSolution(true);
			CheckWinning();
		}

		protected void CheckWinning()
		{
			if (CheckSolution(false))
			{
				PuzzleSolved?.Invoke(this, EventArgs.Empty);
				Helpers.ShowAlert(this, "Well done! The puzzle is solved.");
			}
		}

		// Moves the tile to its next content, leaving the note out.
		protected void tile_Tapped(object sender, EventArgs e)
		{
			var tile = (BoardTile)sender;
			ShowHideTileInputControl(false);
			if (AppDelegate.SoundOnTap)
			{
				SoundHelpers.PlaySound(SoundType.Click);
			}
			var previousStatus = new TileStatus(tile);
			tile.CycleContent();
			if (tile.CurrentContentType == BoardTileContentType.Note)
			{
				tile.CycleContent();
			}
			puzzleStatus.Add(new TileStatus(tile, previousStatus));
			CheckWinning();
		}

		// Selects the tile's note and opens the note panel for it.
		protected void tile_Held(object sender, EventArgs e)
		{
			var tile = (BoardTile)sender;
			int noteIndex = tile.PossibleContentItems.FindIndex(content => content.ContentType == BoardTileContentType.Note);
			if (noteIndex < 0)
			{
				return;
			}
			if (tile.ContentIndex != noteIndex)
			{
				puzzleStatus.Add(tile.SetContentIndex(noteIndex));
			}
			noteTile = tile;
			ShowHideTileInputControl(true);
		}

		// Adds or removes the character in the note; the blank one clears it.
		private void noteInputPanel_NoteCharTapped(object sender, char noteChar)
		{
			var previousStatus = new TileStatus(noteTile);
			string note = noteTile.Note ?? "";
			noteTile.Note = noteChar == ' ' ? "" : note.IndexOf(noteChar) >= 0 ? note.Replace(noteChar.ToString(), "") : note + noteChar;
			puzzleStatus.Add(new TileStatus(noteTile, previousStatus));
		}

		protected void ShowHideTileInputControl(bool show)
		{
			noteInputPanel.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
		}

		protected Button SetInfoPanelButton(string text)
		{
			if (infoPanelButton == null)
			{
				infoPanelButton = new Button(this);
				infoPanelButton.Layout(topBar.Width / 2, 10, topBar.Width - 10, TopBarHeight - 10);
				topBar.AddView(infoPanelButton);
			}
			infoPanelButton.Text = text;
			return infoPanelButton;
		}

		// SetupBoardGrid(size) or SetupBoardGrid(size, 0) lays out a square grid.
		protected void SetupBoardGrid(int columns, int rows = 0)
		{
			gridColumnsCount = columns;
			gridRowsCount = rows > 0 ? rows : columns;
			columnsX = new float[gridColumnsCount];
			rowsY = new float[gridRowsCount];
			for (int i = 0; i < gridColumnsCount; i++)
			{
				columnsX[i] = i * tileWidth;
			}
			for (int i = 0; i < gridRowsCount; i++)
			{
				rowsY[i] = i * tileWidth;
			}
		}

		protected void AddTileToBoardGrid(BoardTile tile, int row, int col)
		{
			tile.Row = row;
			tile.Column = col;
			tile.Layout((int)columnsX[col], (int)rowsY[row], (int)(columnsX[col] + tile.TileWidth), (int)(rowsY[row] + tile.TileWidth));
			MiddleBarView.AddView(tile);
		}

		// Reads "COLUMNSxROWS" into ColumnCount and RowCount.
		protected void ParseOddSize(string oddSize)
		{
			string[] parts = oddSize.Split('x');
			columnCount = int.Parse(parts[0]);
			rowCount = int.Parse(parts[1]);
		}

		protected static int ParseCharEsa(char c, char maxChar = 'F')
		{
			return Helpers.ParseCharEsa(c, maxChar);
		}

		// Draws the region borders of a layout (one character a tile, the set of its sides that carry a border).
		protected void BorderUp(string layout, int thickness = 3, float opacity = 1f, int? colour = null)
		{
			var lines = new List<float[]>();
			for (int i = 0; i < tiles.Count; i++)
			{
				lines.AddRange(SideLines(tiles[i], (TileSide)Helpers.ParseCharEsa(layout[i], 'Z')));
			}
			Color lineColour = colour.HasValue ? new Color(colour.Value) : AllColoursHelper.GetColour(ContentBrush.Normal);
			MiddleBarView.AddBorderLines(lines, DrawHelpers.CreateDrawPaint(lineColour, thickness, opacity));
		}

		protected CustomImageView SetBackgroundImage(string imageName)
		{
			return SetBackgroundImage(ImageHelper.LoadImage(this, imageName));
		}

		protected CustomImageView SetBackgroundImage(Bitmap bitmap)
		{
			return SetBackgroundImage(new BitmapDrawable(Resources, bitmap));
		}

		// The board keeps one background image: a new one replaces the last.
		private CustomImageView SetBackgroundImage(Drawable image)
		{
			if (backgroundImageView != null)
			{
				MiddleBarView.RemoveView(backgroundImageView);
			}
			backgroundImageView = new CustomImageView(this);
			backgroundImageView.Frame = new System.Drawing.Rectangle(0, 0, MiddleBarView.Width, MiddleBarView.Height);
			backgroundImageView.SetImageDrawable(image);
			MiddleBarView.AddView(backgroundImageView);
			return backgroundImageView;
		}

		// The lines and borders of the line and border games.

		// Draws or removes the line (marks or unmarks the border) across one side of a tile, in both tiles, as one
		// undoable move; at the board's edge only where allowBoardBorderTaps holds.
		private protected bool ToggleSide(BoardTile tile, TileSide side)
		{
			if (side == TileSide.None || (BoardHelper.GetTileAt(tiles, side, tile.Index) == null && !allowBoardBorderTaps))
			{
				return false;
			}
			var previousStatus = new TileStatus(tile);
			SetSides(tile, tile.Sides ^ side);
			puzzleStatus.Add(new TileStatus(tile, previousStatus));
			CheckWinning();
			return true;
		}

		// Sets a tile's sides and keeps its neighbours in step.
		private protected void SetSides(BoardTile tile, TileSide sides)
		{
			tile.Sides = sides;
			foreach (TileSide side in AllSides)
			{
				BoardTile neighbour = BoardHelper.GetTileAt(tiles, side, tile.Index);
				if (neighbour != null)
				{
					TileSide opposite = BoardHelper.Opposite(side);
					neighbour.Sides = (sides & side) != 0 ? neighbour.Sides | opposite : neighbour.Sides & ~opposite;
				}
			}
		}

		// Each tile's sides against its solution character.
		private protected bool CheckSides(bool highlightError)
		{
			if (string.IsNullOrEmpty(solutionString))
			{
				return false;
			}
			for (int i = 0; i < tiles.Count; i++)
			{
				if ((int)tiles[i].Sides != Helpers.ParseCharEsa(solutionString[i], 'Z'))
				{
					if (highlightError)
					{
						HighlightError(tiles[i]);
					}
					return false;
				}
			}
			return true;
		}

		// Gives the tile the solution's sides, neighbours in step, as one undoable move.
		private protected void CorrectSides(BoardTile tile)
		{
			var previousStatus = new TileStatus(tile);
			SetSides(tile, (TileSide)Helpers.ParseCharEsa(solutionString[tile.Index], 'Z'));
			puzzleStatus.Add(new TileStatus(tile, previousStatus));
			tile.Blink(BlinkType.Opacity);
		}

		private protected static IEnumerable<float[]> SideLines(BoardTile tile, TileSide sides)
		{
			if ((sides & TileSide.Left) != 0)
			{
				yield return new float[] { tile.Left, tile.Top, tile.Left, tile.Bottom };
			}
			if ((sides & TileSide.Top) != 0)
			{
				yield return new float[] { tile.Left, tile.Top, tile.Right, tile.Top };
			}
			if ((sides & TileSide.Right) != 0)
			{
				yield return new float[] { tile.Right, tile.Top, tile.Right, tile.Bottom };
			}
			if ((sides & TileSide.Bottom) != 0)
			{
				yield return new float[] { tile.Left, tile.Bottom, tile.Right, tile.Bottom };
			}
		}
	}
}

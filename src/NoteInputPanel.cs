using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	// The note panel: one button a character of AvailableNoteChars; the blank one clears the note.
	public class NoteInputPanel : FrameLayout
	{
		private const int ButtonsPerRow = 9;

		private string availableNoteChars = "";

		public NoteInputPanel(Context context) : base(context)
		{
			Visibility = ViewStates.Gone;
		}

		public event EventHandler<char> NoteCharTapped;

		public string AvailableNoteChars
		{
			get { return availableNoteChars; }
			set
			{
				availableNoteChars = value ?? "";
				while (ChildCount > 0)
				{
					RemoveView(GetChildAt(0));
				}
				int size = Width / ButtonsPerRow;
				for (int i = 0; i < availableNoteChars.Length; i++)
				{
					char noteChar = availableNoteChars[i];
					var button = new Button(Context) { Text = noteChar.ToString() };
					int x = i % ButtonsPerRow * size;
					int y = i / ButtonsPerRow * size;
					button.Layout(x + 2, y + 2, x + size - 2, y + size - 2);
					button.Click += (sender, e) => NoteCharTapped?.Invoke(this, noteChar);
					AddView(button);
				}
			}
		}
	}
}

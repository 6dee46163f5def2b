namespace LogicGames3
{
	// The colours a content is drawn in; AllColoursHelper.GetColour gives each its colour.
	public enum ContentBrush
	{
		Normal,
		Accent,
		Subtle,
		White,
		Black,
		Background,
		Lighter,
		Muted1,
		Muted2
	}
}

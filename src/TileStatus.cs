using System.Xml.Serialization;
using Android.Runtime;

namespace LogicGames3
{
	// The state of one tile after a move; PreviousStatus holds its state before it, so the move can be taken back.
	[Preserve(AllMembers = true)]
	[XmlInclude(typeof(int[]))]
	public class TileStatus
	{
		public TileStatus()
		{
		}

		public TileStatus(BoardTile tile)
		{
			TileIndex = tile.Index;
			ContentIndex = tile.ContentIndex;
			Note = tile.Note;
			Sides = tile.Sides;
		}

		public TileStatus(BoardTile tile, TileStatus previousStatus) : this(tile)
		{
			PreviousStatus = previousStatus;
		}

		public int TileIndex { get; set; }

		public int ContentIndex { get; set; }

		public string Note { get; set; }

		// The lines or marked borders of a line or border tile.
		public TileSide Sides { get; set; }

		public object ExtraValue { get; set; }

		public TileStatus PreviousStatus { get; set; }
	}
}

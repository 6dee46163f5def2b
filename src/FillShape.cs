namespace LogicGames3
{
	// The shape a FullSure or EmptySure content is drawn with.
	public enum FillShape
	{
		Square,
		Circle,
		EmptyCircle,
		DiagonalTLBR,
		DiagonalTRBL
	}
}

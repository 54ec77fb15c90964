namespace GalnoVex
{
	/// <summary>
	/// Direction of a tile move on the board; Unknown for diagonal or zero moves.
	/// </summary>
	public enum MoveDirection
	{
		Unknown,
		Up,
		Down,
		Left,
		Right
	}
}

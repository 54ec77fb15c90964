using System;

namespace GalnoVex
{
	/// <summary>
	/// Card inventory filters as a flag set; None (no flag) shows every card.
	/// </summary>
	[Flags]
	public enum InventoryFilterType
	{
		None = 0,
		Red = 1,
		Green = 2,
		Blue = 4,
		Yellow = 8,
		Dark = 16,
		Exec = 32,
		FiveStar = 64,
		FourStar = 128,
		ThreeStar = 256,
		Megacorp = 512
	}
}

namespace GalnoVex
{
	/// <summary>
	/// What a MonsterHealthDisplay reads the health of.
	/// </summary>
	public enum HealthDisplayType
	{
		Monster
	}
}

namespace GalnoVex
{
	/// <summary>
	/// Which attack effect the billboard plays.
	/// </summary>
	public enum DamageStrength
	{
		Light,
		Medium,
		Heavy
	}
}

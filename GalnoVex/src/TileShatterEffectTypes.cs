namespace GalnoVex
{
	/// <summary>
	/// Indexes of ParticleEffectsController's tile shatter pools.
	/// </summary>
	public static class TileShatterEffectTypes
	{
		public const int Regular = 0;
		public const int ChainEnd = 1;
		public const int NegativeChange = 2;
	}
}

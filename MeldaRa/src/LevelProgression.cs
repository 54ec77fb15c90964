/*
 * Converts player level to experience and back through a StatProgression built from PolyStatCurve
 * pieces. The shared player instance is built from StaticData.PlayerLevelCurves on first request
 * and reused after that.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MeldaRa
{
	public class LevelProgression : StatProgression
	{
		static LevelProgression PlayerLevelProgression;
		public static LevelProgression GetPlayerLevelProgression()
		{
			if (PlayerLevelProgression == null)
			{
				PlayerLevelProgression = new LevelProgression(StaticData.PlayerLevelCurves);
			}
			return PlayerLevelProgression;
		}
		public LevelProgression(List<PolyStatCurve> curves)
		{
			curves.ForEach(r => Add(r));
		}
		public double XpForLevel(double level)
		{
			return GetValue(level);
		}

		public double LevelForXp(double xp)
		{
			return GetReverseValue(xp);
		}
	}
}

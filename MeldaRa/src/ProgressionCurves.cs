/*
 * Groups the PolyStatCurve lists for player level, player health, monster health and monster
 * damage; each list starts empty, not null.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MeldaRa
{
    [Serializable]
    public class ProgressionCurves
    {
        public List<PolyStatCurve> PlayerLevelCurves = new List<PolyStatCurve>();
        public List<PolyStatCurve> PlayerHealthCurves = new List<PolyStatCurve>();
        public List<PolyStatCurve> MonsterHealthCurves = new List<PolyStatCurve>();
        public List<PolyStatCurve> MonsterDamageCurves = new List<PolyStatCurve>();
    }
}

using System;
using System.Collections.Generic;

namespace MeldaRa
{
    /// <summary>
    /// Static definition of a monster, looked up by Id in StaticData.
    /// </summary>
    [Serializable]
    public class MonsterData
    {
        public int Id;
        public string name;
        public CardImage CardImage;
    }

    /// <summary>
    /// A battle as loaded into StaticData. name has the form "B1-C2-Z3-4" (book, chapter, zone,
    /// battle); AbilityIds are the abilities its monsters bring to the board.
    /// </summary>
    [Serializable]
    public class EncounterData
    {
        public string name;
        public string DisplayName;
        public string Description;
        public int Level;
        public List<string> AbilityIds = new List<string>();
        public List<WaveData> Waves = new List<WaveData>();
    }

    /// <summary>
    /// One wave of an encounter: its number and the ids of its monsters.
    /// </summary>
    [Serializable]
    public class WaveData
    {
        public int Number;
        public List<int> MonsterIds = new List<int>();
    }

    /// <summary>
    /// An entry of the zones catalog.
    /// </summary>
    [Serializable]
    public class Zone
    {
    }
}

using System.Collections.Generic;

namespace GalnoVex
{
    /// <summary>
    /// The card (staff) abilities, for StaticData.CardAbilities.
    /// </summary>
    public class CardAbilityCatalog : ScriptableJson
    {
        public List<MeldaRa.CardAbility> Abilities = new List<MeldaRa.CardAbility>();
    }

    /// <summary>
    /// The story encounters and story names the quest tree is built from.
    /// </summary>
    public class EncounterCatalog : ScriptableJson
    {
        public List<MeldaRa.EncounterData> Encounters = new List<MeldaRa.EncounterData>();
        public List<string> Stories = new List<string>();
    }
}

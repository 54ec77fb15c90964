using System.Collections.Generic;
using System.Linq;
using MeldaRa.Quests;

namespace MeldaRa
{
    /// <summary>
    /// The game's static catalogues (abilities, monsters, encounters, stories, quests, events,
    /// progression curves and deck score weights), filled once by the client's static data loader.
    /// Collections start empty, so lookups before loading find nothing rather than throw.
    /// </summary>
    public static class StaticData
    {
        public static List<CardAbility> CardAbilities = new List<CardAbility>();
        public static List<ExecutiveAbility> ExecutiveAbilities = new List<ExecutiveAbility>();
        public static List<MonsterAbility> MonsterAbilities = new List<MonsterAbility>();
        public static List<MonsterData> Monsters = new List<MonsterData>();
        public static List<EncounterData> EncounterDatas = new List<EncounterData>();
        /// <summary>
        /// Story names, in the same "B1-C2-Z3-4" form as encounter names.
        /// </summary>
        public static List<string> Stories = new List<string>();
        public static List<Quest> Quests = new List<Quest>();
        public static List<EventGroup> EventGroups = new List<EventGroup>();

        public static List<PolyStatCurve> PlayerLevelCurves = new List<PolyStatCurve>();
        public static List<PolyStatCurve> PlayerHealthCurves = new List<PolyStatCurve>();
        public static List<PolyStatCurve> AbilityDamageCurves = new List<PolyStatCurve>();
        public static List<PolyStatCurve> PlayerMatchDamageCurves = new List<PolyStatCurve>();
        public static List<PolyStatCurve> PlayerCardHealthCurves = new List<PolyStatCurve>();
        public static List<PolyStatCurve> CardMatchDamageCurves = new List<PolyStatCurve>();

        public static float DeckScorePlayerMulti;
        public static float DeckScoreCardHealthMulti;
        public static float DeckScoreCardDamageMulti;
        public static float DeckScoreBudgetMulti;

        public static CardAbility GetCardAbilityById(string id)
        {
            return CardAbilities.FirstOrDefault(a => a.id == id);
        }

        public static CardAbility GetCardAbilityByName(string name)
        {
            return CardAbilities.FirstOrDefault(a => a.name == name);
        }

        public static ExecutiveAbility GetExecutiveAbilityById(string id)
        {
            return ExecutiveAbilities.FirstOrDefault(a => a.id == id);
        }

        public static bool HasExecutiveAbilityById(string id)
        {
            return GetExecutiveAbilityById(id) != null;
        }

        public static MonsterAbility GetMonsterAbilityById(string id)
        {
            return MonsterAbilities.FirstOrDefault(a => a.id == id);
        }

        /// <summary>
        /// The ability a player's card can hold: a card (staff) ability or an executive one.
        /// </summary>
        public static Ability GetPlayerAbilityById(string id)
        {
            return (Ability)GetCardAbilityById(id) ?? GetExecutiveAbilityById(id);
        }

        /// <summary>
        /// Any ability, including a monster's, as found on a board tile.
        /// </summary>
        public static Ability GetAbilityById(string id)
        {
            return GetPlayerAbilityById(id) ?? GetMonsterAbilityById(id);
        }

        public static MonsterData GetMonsterById(int id)
        {
            return Monsters.FirstOrDefault(m => m.Id == id);
        }

        public static EncounterData GetEncounterByName(string name)
        {
            return EncounterDatas.FirstOrDefault(e => e.name == name);
        }

        public static Quest GetQuestById(string id)
        {
            return Quests.FirstOrDefault(q => q.Id == id);
        }

        public static Quest GetQuestByName(string name)
        {
            return Quests.FirstOrDefault(q => q.Name == name);
        }

        public static List<EventGroup> ActiveEventGroups()
        {
            return EventGroups.Where(g => g.IsActive()).ToList();
        }

        /// <summary>
        /// The event whose battles include the quest; null when the quest is in no event.
        /// </summary>
        public static EventGroup EventGroupForQuest(string questId)
        {
            return EventGroups.FirstOrDefault(g => g.EventGroupEventDatas.Any(d => d.QuestId == questId));
        }

        public static EventGroupEventData EventDataForQuest(string questId)
        {
            return EventGroups.SelectMany(g => g.EventGroupEventDatas).FirstOrDefault(d => d.QuestId == questId);
        }
    }
}

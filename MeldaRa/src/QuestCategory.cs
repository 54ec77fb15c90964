/*
 * Quest categories are numbered 0 to 24 in declaration order, with None as the default zero.
 */
using MeldaRa;

namespace MeldaRa {
    public enum QuestCategory {
        None,
        Book,
        Chapter,
        Battle,
        Story,
        Zone,
        /// <summary>
        /// Any is the plain ordinal 6 and not a bit mask, so it cannot be combined with other
        /// members.
        /// </summary>
        Any,
        Task,
        Event,
        Basic,
        Newcomer,
        Daily,
        Progression,
        Special,
        Epic,
        QuestLine,
        Tutorial,
        Colosseum,
        Category,
        Encounter,
        PveBattle,
        Quest,
        StoryCategory,
        SubCategory,
        ZoneIntro
    }
}

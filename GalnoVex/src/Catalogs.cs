/*
 * Holds one reference per catalog asset from the static-data bundle in a lazily created singleton,
 * and copies their contents into StaticData when LoadStaticData is called. CatalogTypes drives the
 * bundle read from outside, which fills the public fields. LoadStaticData must run after that,
 * because a catalog that is still null is skipped. Listeners on OnStaticDataLoaded run once the
 * copying is done. The static getters reach catalogs that LoadStaticData never copies into
 * StaticData.
 */
using System;
using GalnoVex.Iap;
using MeldaRa;

namespace GalnoVex
{
    /// <summary>
    /// The catalogs of the static-data bundle: BundleAssetLoader sets each field (named after its
    /// catalog type) from the bundle's assets, then LoadStaticData hands them to StaticData.
    /// </summary>
    public class Catalogs
    {
        private static Catalogs instance;

        public static Catalogs Instance
        {
            // Created on first access. Every later caller shares the same object, so the getters
            // below return the fields the loader set.
            get { return instance ?? (instance = new Catalogs()); }
        }

        /// <summary>
        /// The asset types read from the bundle; each needs a field of the same name here.
        /// </summary>
        public static readonly Type[] CatalogTypes =
        {
            typeof(ZonesCatalog), typeof(QuestCatalog), typeof(SharedEntityCatalog), typeof(TutorialCatalog),
            typeof(LargeGameObjectBundle), typeof(MonsterCatalog), typeof(MonsterAbilityCatalog),
            typeof(ExecutiveAbilityCatalog), typeof(CardAbilityCatalog), typeof(EncounterCatalog), typeof(LootCatalog),
            typeof(GachaCatalog), typeof(ProgressionCatalog), typeof(CustomProductCatalog)
        };

        public ZonesCatalog ZonesCatalog;
        public QuestCatalog QuestCatalog;
        public SharedEntityCatalog SharedEntityCatalog;
        public TutorialCatalog TutorialCatalog;
        public LargeGameObjectBundle LargeGameObjectBundle;
        public MonsterCatalog MonsterCatalog;
        public MonsterAbilityCatalog MonsterAbilityCatalog;
        public ExecutiveAbilityCatalog ExecutiveAbilityCatalog;
        public CardAbilityCatalog CardAbilityCatalog;
        public EncounterCatalog EncounterCatalog;
        public LootCatalog LootCatalog;
        public GachaCatalog GachaCatalog;
        public ProgressionCatalog ProgressionCatalog;
        public CustomProductCatalog CustomProductCatalog;

        /// <summary>
        /// Starts as an empty delegate, so invoking it with no listeners does nothing instead of
        /// throwing. Listeners are added with +=.
        /// </summary>
        public Action OnStaticDataLoaded = () => { };

        /// <summary>
        /// Fills StaticData from the loaded catalogs (a catalog the bundle lacked leaves its part
        /// as it was), then raises OnStaticDataLoaded.
        /// </summary>
        public void LoadStaticData()
        {
            if (CardAbilityCatalog != null)
            {
                StaticData.CardAbilities = CardAbilityCatalog.Abilities;
            }

            if (ExecutiveAbilityCatalog != null)
            {
                StaticData.ExecutiveAbilities = ExecutiveAbilityCatalog.Abilities;
            }

            if (MonsterAbilityCatalog != null)
            {
                StaticData.MonsterAbilities = MonsterAbilityCatalog.abilities;
            }

            if (MonsterCatalog != null)
            {
                StaticData.Monsters = MonsterCatalog.Monsters;
            }

            // This one catalog feeds two StaticData members. QuestCatalog and ProgressionCatalog
            // likewise set all of their members together or none of them.
            if (EncounterCatalog != null)
            {
                StaticData.EncounterDatas = EncounterCatalog.Encounters;
                StaticData.Stories = EncounterCatalog.Stories;
            }

            if (QuestCatalog != null)
            {
                StaticData.Quests = QuestCatalog.Quests;
                StaticData.EventGroups = QuestCatalog.EventGroups;
            }

            if (ProgressionCatalog != null)
            {
                StaticData.PlayerLevelCurves = ProgressionCatalog.PlayerLevelCurves;
                StaticData.PlayerHealthCurves = ProgressionCatalog.PlayerHealthCurves;
                StaticData.AbilityDamageCurves = ProgressionCatalog.AbilityDamageCurves;
                StaticData.PlayerMatchDamageCurves = ProgressionCatalog.PlayerMatchDamageCurves;
                StaticData.PlayerCardHealthCurves = ProgressionCatalog.PlayerCardHealthCurves;
                StaticData.CardMatchDamageCurves = ProgressionCatalog.CardMatchDamageCurves;
                StaticData.DeckScorePlayerMulti = ProgressionCatalog.DeckScorePlayerMulti;
                StaticData.DeckScoreCardHealthMulti = ProgressionCatalog.DeckScoreCardHealthMulti;
                StaticData.DeckScoreCardDamageMulti = ProgressionCatalog.DeckScoreCardDamageMulti;
                StaticData.DeckScoreBudgetMulti = ProgressionCatalog.DeckScoreBudgetMulti;
            }

            // Raised even when every catalog was null, so a listener cannot take it as proof that
            // any data arrived.
            OnStaticDataLoaded();
        }

        /// <summary>
        /// Returns null until the loader has set the field, because Instance is created empty.
        /// LargeGameObjectBundle, TutorialCatalog and CustomProductCatalog are not copied by
        /// LoadStaticData, so these getters are how they are reached.
        /// </summary>
        public static LargeGameObjectBundle GetLargeGameObjectBundle()
        {
            return Instance.LargeGameObjectBundle;
        }

        public static TutorialCatalog GetTutorialCatalog()
        {
            return Instance.TutorialCatalog;
        }

        public static CustomProductCatalog GetProductCatalog()
        {
            return Instance.CustomProductCatalog;
        }
    }
}

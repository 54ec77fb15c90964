/*
 * Defines ScriptableObject assets that hold game data and can be turned into JSON or a Catalog
 * record. Every catalog type derives from ScriptableJson. Its ToJson serializes the asset's
 * serializable fields with JsonUtility, and ToCatalog wraps that JSON with the concrete class
 * name. CreateAssetMenu entries let designers create each asset under Custom in the editor's
 * Assets menu; LootCatalog has no such entry. LargeGameObjectBundle also pairs GameObject
 * references with a scene and can filter them by that scene.
 */
using MeldaRa.Ecs;
using MeldaRa.Quests;
using static MeldaRa.StaticData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    //Generic scriptable object that supports methods for producing JSON and a catalog this can be used directly
    //in a Catalog asset or added to a file and added to the bundle that gets deployed to upload

    [CreateAssetMenu(menuName = "Custom/ZonesCatalog")]
    public class ZonesCatalog : ScriptableJson
    {
        public List<MeldaRa.Zone> Zones = new List<MeldaRa.Zone>();
    }

    [CreateAssetMenu(menuName = "Custom/QuestCatalog")]
    public class QuestCatalog : ScriptableJson
    {
        public List<Quest> Quests = new List<Quest>();
        public List<MeldaRa.EventGroup> EventGroups = new List<MeldaRa.EventGroup>();
    }

    [CreateAssetMenu(menuName = "Custom/SharedEntityCatalog")]
    public class SharedEntityCatalog : ScriptableJson
    {
        //Can't use a dictionary because Unity can't serialize custom classes with TKeys
        public SharedEntityPool SharedEntityPool;
    }

    [CreateAssetMenu(menuName = "Custom/TutorialCatalog")]
    public class TutorialCatalog : ScriptableJson
    {
        public List<MeldaRa.TutorialItem> TutorialItems = new List<MeldaRa.TutorialItem>();
    }

    [CreateAssetMenu(menuName = "Custom/LargeGameObjectBundle")]
    public class LargeGameObjectBundle : ScriptableJson
    {
        public List<LargeGameObjectContext> LargeGameObjects = new List<LargeGameObjectContext>();

        /// <summary>
        /// Returns a new list, empty when no entry matches. Entries keep their stored order, and
        /// duplicates are kept.
        /// </summary>
        public List<GameObject> GetObjectsByScene(SceneName sceneName)
        {
            return LargeGameObjects
                .Where(lgo => lgo.SceneForInstantiation.Equals(sceneName))
                .Select(lgo => lgo.GameObject)
                .ToList();
        }

    }

    /// <summary>
    /// Serializable so Unity can serialize the entries of LargeGameObjects in the asset and in
    /// JsonUtility output.
    /// </summary>
    [System.Serializable]
    public class LargeGameObjectContext
    {
        public GameObject GameObject;
        public SceneName SceneForInstantiation;
    }

    public class ScriptableJson : ScriptableObject 
    {
        public string ToJson()
        {
            return JsonUtility.ToJson(this);
        }

        public Catalog ToCatalog()
        {
            // Name is the runtime type, so a MonsterCatalog asset yields the Name "MonsterCatalog"
            // even though ToCatalog is declared on the base class.
            return new Catalog
            {
                Name = this.GetType().Name,
                Data = ToJson()
            };
        }
    }

    [CreateAssetMenu(menuName = "Custom/MonsterCatalog")]
    public class MonsterCatalog : ScriptableJson
    {
        public List<MeldaRa.MonsterData> Monsters = new List<MeldaRa.MonsterData>();
    }


    [CreateAssetMenu(menuName = "Custom/MonsterAbilityCatalog")]
    public class MonsterAbilityCatalog : ScriptableJson
    {
        public List<MeldaRa.MonsterAbility> abilities = new List<MeldaRa.MonsterAbility>();
    }

    [CreateAssetMenu(menuName = "Custom/ExecutiveAbilityCatalog")]
    public class ExecutiveAbilityCatalog : ScriptableJson
    {
        public List<MeldaRa.ExecutiveAbility> Abilities = new List<MeldaRa.ExecutiveAbility>();
    }

    public class LootCatalog : ScriptableJson
    {
        public List<MeldaRa.LootContainer> QuestLoot = new List<MeldaRa.LootContainer>();
    }

    /// <summary>
    /// Declares no fields of its own.
    /// </summary>
    [CreateAssetMenu(menuName = "Custom/GachaCatalog")]
    public class GachaCatalog : ScriptableJson
    {
    }

    [CreateAssetMenu(menuName = "Custom/ProgressionCatalog")]
    public class ProgressionCatalog : ScriptableJson
    {
        public List<MeldaRa.PolyStatCurve> PlayerLevelCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> PlayerHealthCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> MonsterHealthCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> AbilityDamageCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> PlayerMatchDamageCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> MonsterMatchDamageCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> PlayerCardHealthCurves = new List<MeldaRa.PolyStatCurve>();
        public List<MeldaRa.PolyStatCurve> CardMatchDamageCurves = new List<MeldaRa.PolyStatCurve>();
        /// <summary>
        /// These multipliers are plain floats that stay 0 unless set in the asset.
        /// </summary>
        public float DeckScorePlayerMulti;
        public float DeckScoreCardHealthMulti;
        public float DeckScoreCardDamageMulti;
        public float DeckScoreBudgetMulti;
    }
}

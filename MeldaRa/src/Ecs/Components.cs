/*
 * Defines the protobuf-net serializable components and one request type used by the
 * entity-component system. Every IComponent class keeps its ecs id in a ComponentId field at tag
 * 1, and that id is set and read only through SetComponentId and GetComponentId. Data fields start
 * at tag 2, or later where tags are skipped. A few classes add small helpers that turn stored
 * fields into other values: reward and price entries become PlayerItemDef objects, a time window
 * is checked against the current time, and a bonus loot roll is detected. Protobuf identifies
 * fields by tag number, so renumbering a member changes how existing stored data decodes.
 */
namespace MeldaRa.Ecs
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Link from one entity to another entity id. Components follow a common pattern: tag 1 carries
    /// the ecs id and is hidden from the editor.
    /// </summary>
    [ProtoContract, Serializable]
    public class AttachedTo : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// Holds the target entity's id as a plain int; nothing here checks that such an entity
        /// exists.
        /// </summary>
        [ProtoMember(2)]
        public int EntityId;

        /// <summary>
        /// GetComponentId returns whatever SetComponentId last stored, or 0 on a fresh instance;
        /// neither method validates the id.
        /// </summary>
        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class DeckScoreComponent : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)]
        public float Score;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }
    
    [ProtoContract, Serializable]
    public class ClientActionComponent : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// A free-form action string; the component neither parses nor validates it.
        /// </summary>
        [ProtoMember(2)]
        public string Action;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class Gacha : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)]
        public string Title;
        [ProtoMember(3)]
        public string Description;
        /// <summary>
        /// GachaImage is a serialized member type of its own, carried at tag 4.
        /// </summary>
        [ProtoMember(4)]
        public GachaImage GachaImage;
        [ProtoMember(5)]
        public string PromoId;
        /// <summary>
        /// The three featured cards are fixed slots rather than a list, so there can never be more
        /// than three.
        /// </summary>
        [ProtoMember(6)]
        public string FeaturedCardId1;
        [ProtoMember(7)]
        public string FeaturedCardId2;
        [ProtoMember(8)]
        public string FeaturedCardId3;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }

        /// <summary>
        /// Always returns three entries in slot order, including null or empty slots; callers must
        /// skip blank ids themselves.
        /// </summary>
        public List<string> GetFeaturedCards()
        {
            // A new list is built on every call, so a caller that adds to or removes from it does
            // not change the component's slot fields.
            List<string> result = new List<string>();
            result.Add(FeaturedCardId1);
            result.Add(FeaturedCardId2);
            result.Add(FeaturedCardId3);

            return result;
        }
    }

    [ProtoContract, Serializable]
    public class GachaStep : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)]
        public string StepDescription;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class ItemReward : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// Tags 2 and 3 are unused; leave them unassigned so older data cannot decode into the
        /// wrong field.
        /// </summary>
        [ProtoMember(4)]
        public PlayerItemType PlayerItemType;
        /// <summary>
        /// ItemType is used only on the currency path of ToPlayerItemDef, together with
        /// ItemAvailability and AvailabilityId.
        /// </summary>
        [ProtoMember(5)]
        public ItemType ItemType;
        [ProtoMember(6)]
        public ItemAvailability ItemAvailability;
        [ProtoMember(7)]
        public string AvailabilityId;
        /// <summary>
        /// AbilityId is used only for non-currency rewards; on the currency path it is ignored.
        /// </summary>
        [ProtoMember(8)]
        public string AbilityId;
        [ProtoMember(9)]
        public int Quantity;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }

        /// <summary>
        /// Currency rewards are described by item type and availability; every other type uses
        /// AbilityId, and Quantity applies to both.
        /// </summary>
        public PlayerItemDef ToPlayerItemDef()
        {
            // For example, a Currency reward with Quantity 50 passes ItemType, 50,
            // ItemAvailability and AvailabilityId to the four-argument constructor. Any other
            // PlayerItemType with AbilityId "x" and Quantity 2 calls the two-argument constructor
            // with "x" and 2, and its ItemType fields are ignored.
            if (PlayerItemType == PlayerItemType.Currency)
                return new PlayerItemDef(this.ItemType, Quantity, this.ItemAvailability, this.AvailabilityId);

            return new PlayerItemDef(AbilityId, Quantity);
        }
    }

    [ProtoContract, Serializable]
    public class CompletionCount : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)]
        public int Required;
        /// <summary>
        /// Per-player progress toward Required; PlayerDataOnly keeps it off the definition editor.
        /// </summary>
        [ProtoMember(3), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.PlayerDataOnly)]
        public int Value;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class TestA : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// TestA and TestB have the same shape, each holding one string at tag 2.
        /// </summary>
        [ProtoMember(2)] public string stringField;

        public int GetComponentId()
        {
            return this.ComponentId;
        }

        public void SetComponentId(int id)
        {
            this.ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class TestB : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)] public string stringField;

        public int GetComponentId()
        {
            return this.ComponentId;
        }

        public void SetComponentId(int id)
        {
            this.ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class TestFeature : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// The long is stored raw; the LocalDateTime option affects only how the editor shows it.
        /// </summary>
        [ProtoMember(2), ComponentInfo(EditorDisplay = ComponentInfo.EditorDisplayType.LocalDateTime)]
        public long TestTime;

        public int GetComponentId()
        {
            return this.ComponentId;
        }

        public void SetComponentId(int id)
        {
            this.ComponentId = id;
        }
    }

    [ProtoContract, Serializable]
    public class CurrencyPrice : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// ItemType and Quantity form the first price, which CurrencyPrices always includes.
        /// </summary>
        [ProtoMember(2)]
        public ItemType ItemType;
        [ProtoMember(3)]
        public int Quantity;
        /// <summary>
        /// Setting ItemType2 to None marks the second price as absent for CurrencyPrices, but not
        /// for GetCurrencyPrice.
        /// </summary>
        [ProtoMember(4)]
        public ItemType ItemType2;
        [ProtoMember(5)]
        public int Quantity2;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }

        /// <summary>
        /// Any preference other than Default picks the second price, even if ItemType2 is None.
        /// </summary>
        public PlayerItemDef GetCurrencyPrice(CurrencyPricePref currencyPricePref)
        {
            // For example, with ItemType A at 100 and ItemType2 B at 80, Default gives A×100 and
            // any other preference gives B×80. Only ItemType and Quantity are set on the result;
            // its other members keep their default values.
            if (currencyPricePref == CurrencyPricePref.Default)
                return new PlayerItemDef()
                {
                    ItemType = this.ItemType,
                    Quantity = this.Quantity
                };
            else
                return new PlayerItemDef()
                {
                    ItemType = this.ItemType2,
                    Quantity = this.Quantity2
                };
        }

        /// <summary>
        /// The first price is always included; the second only when ItemType2 is not None, so the
        /// list has one or two entries.
        /// </summary>
        public List<PlayerItemDef> CurrencyPrices()
        {
            // A fresh list is built on each call, so callers may modify it freely.
            List<PlayerItemDef> result = new List<PlayerItemDef>();
            result.Add(new PlayerItemDef()
            {
                ItemType = this.ItemType,
                Quantity = this.Quantity
            });
            // Only ItemType2 is tested, so a second price with Quantity2 of 0 is still added when
            // its type is not None.
            if (ItemType2 != ItemType.None)
            {
                result.Add(new PlayerItemDef()
                {
                    ItemType = this.ItemType2,
                    Quantity = this.Quantity2
                });
            }

            return result;
        }
    }

    [ProtoContract, Serializable]
    public class GachaStepReward : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// LootTableName names the main table for the step; no check here ensures it is non-empty.
        /// </summary>
        [ProtoMember(2)]
        public string LootTableName;
        [ProtoMember(3)]
        public string BonusLootTableName;
        /// <summary>
        /// The flag is only stored here; nothing in this class acts on it.
        /// </summary>
        [ProtoMember(4)]
        public bool BonusRollAvoidsDuplicates;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }

        /// <summary>
        /// A null or empty table name means there is no bonus roll.
        /// </summary>
        public bool HasBonusRoll()
        {
            // A whitespace-only name counts as present, because IsNullOrEmpty does not trim.
            return !string.IsNullOrEmpty(BonusLootTableName);
        }
    }

    [ProtoContract, Serializable]
    public class TimePeriod : IComponent
    {
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        /// <summary>
        /// Stored as ticks, so it compares directly with FunTime.Now.Ticks.
        /// </summary>
        [ProtoMember(2), ComponentInfo(EditorDisplay = ComponentInfo.EditorDisplayType.LocalDateTime)]
        public long Start;
        /// <summary>
        /// End is compared the same way as Start, so a period with End less than or equal to Start
        /// + 1 is never active.
        /// </summary>
        [ProtoMember(3), ComponentInfo(EditorDisplay = ComponentInfo.EditorDisplayType.LocalDateTime)]
        public long End;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }

        /// <summary>
        /// Both ends are exclusive. For example, Start=100 and End=200 is true only for ticks 101
        /// to 199.
        /// </summary>
        public bool IsNowWithinTimePeriod()
        {
            // A new FunTime is created on every call, and the component keeps no clock of its own.
            FunTime funTime = new FunTime();
            return funTime.Now.ToUnixTimeTicks() > Start && funTime.Now.ToUnixTimeTicks() < End;
        }
    }

    [ProtoContract, Serializable]
    public class EntityActionRequest
    {
        [ProtoMember(1)]
        public EntityActionType EntityActionType;
        /// <summary>
        /// ActionHandlerName holds a class name as a string and is filled from
        /// EntityRequestHandlers when the typed constructor is used.
        /// </summary>
        [ProtoMember(2)]
        public string ActionHandlerName;

        /// <summary>
        /// Maps a system type to the handler's class name as a string. The constructor throws
        /// KeyNotFoundException for a system type missing here.
        /// </summary>
        public static Dictionary<Type, string> EntityRequestHandlers = new Dictionary<Type, string>()
        {
            {typeof(NewPlayerObjectiveSystem), "FunServer.Systems.NewPlayerObjectiveActionHandler" }
        };

        /// <summary>
        /// The parameterless constructor is needed to deserialize the object.
        /// </summary>
        public EntityActionRequest()
        {
        }

        public EntityActionRequest(EntityActionType actionType, Type systemType)
        {
            this.EntityActionType = actionType;
            // The Dictionary indexer throws ArgumentNullException if systemType is null.
            this.ActionHandlerName = EntityRequestHandlers[systemType];
        }
    }

    // Gameplay
    [ProtoContract, Serializable]
    public class EncounterDef : IComponent
    {
        /// <summary>
        /// EncounterDef stores a name and a category; its ComponentId follows the same tag-1 rule
        /// as the other components.
        /// </summary>
        [ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
        public int ComponentId;
        [ProtoMember(2)]
        public string EncounterName;
        /// <summary>
        /// EncounterCategory is an enum field, so protobuf stores its numeric value.
        /// </summary>
        [ProtoMember(3)]
        public EncounterCategory EncounterCategory;

        public int GetComponentId()
        {
            return ComponentId;
        }

        public void SetComponentId(int id)
        {
            ComponentId = id;
        }
    }
}

/*
 * Protobuf definition of a player item, either a currency with an item type and availability or a
 * card tied to an ability id, each with a quantity. Every constructor assigns a fresh GUID string
 * as the id. Clone copies every field and keeps that id unless a new one is requested. ToString
 * renders the quantity followed by the ability's name for cards or the item type for currency.
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
    [Serializable, ProtoContract]
    public class PlayerItemDef
    {
        [ProtoMember(1)] public string Id;
        [ProtoMember(2)] public PlayerItemType PlayerItemType;
        [ProtoMember(3)] public ItemType ItemType;
        [ProtoMember(4)] public ItemAvailability ItemAvailability;
        [ProtoMember(5)] public string AvailabilityId;
        [ProtoMember(6)] public string AbilityId;
        [ProtoMember(7)] public int Quantity;

        /// <summary>
        /// Clone also starts from this constructor and then overwrites the generated id.
        /// </summary>
        public PlayerItemDef()
        {
            Id = Guid.NewGuid().ToString();
        }

        public PlayerItemDef(ItemType itemType, int quantity, ItemAvailability itemAvailability, string availabilityId = null)
        {
            Id = Guid.NewGuid().ToString();
            PlayerItemType = PlayerItemType.Currency;
            ItemType = itemType;
            Quantity = quantity;
            ItemAvailability = itemAvailability;
            AvailabilityId = availabilityId;
        }

        /// <summary>
        /// Card definitions leave ItemType, ItemAvailability and AvailabilityId at their default
        /// values.
        /// </summary>
        public PlayerItemDef(string abilityId, int quantity)
        {
            Id = Guid.NewGuid().ToString();
            PlayerItemType = PlayerItemType.Card;
            AbilityId = abilityId;
            Quantity = quantity;
        }

        public PlayerItemDef Clone(bool newId = false)
        {
            var c = new PlayerItemDef();
            // With newId false the clone carries the same id as its source; with true it gets an
            // unrelated fresh id.
            c.Id = newId ? Guid.NewGuid().ToString() : Id;
            c.PlayerItemType = PlayerItemType;
            c.ItemType = ItemType;
            c.Quantity = Quantity;
            c.ItemAvailability = ItemAvailability;
            c.AvailabilityId = AvailabilityId;
            c.AbilityId = AbilityId;

            return c;
        }

        public override string ToString()
        {
            string itemString = Quantity + " ";
            // Cards look up their ability name in StaticData by AbilityId, so that id has to
            // resolve there.
            itemString += (PlayerItemType == PlayerItemType.Card) ? StaticData.GetPlayerAbilityById(AbilityId).name : ItemType.ToString();
            // base.ToString() gives the full type name, so quantity 3 reads
            // "MeldaRa.PlayerItemDef 3 " plus the name.
            return base.ToString() + " " + itemString;
        }
    }
}

/*
 * Protobuf-serializable item made of a type and a quantity, optionally with an owner, an
 * availability option and id, and a named dynamic kind. The constructors cover plain rewards,
 * owned items and dynamic items. Key gives a grouping string, and ToPlayerItem wraps the item in a
 * new PlayerItem.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class Item {
        [ProtoMember(1)]
        public ItemType ItemType;
        [ProtoMember(2)]
        public int Quantity;
        [ProtoMember(3)]
        public ItemAvailability ItemAvailability;
        [ProtoMember(4)]
        public string AvailabilityId;
        [ProtoMember(5)]
        public string DynamicItemType;
        [ProtoMember(6)]
        public string OwnerId;

        /// <summary>
        /// Leaves every field at its default, which is the state protobuf-net fills in when
        /// deserializing.
        /// </summary>
        public Item() {
        }

        public Item(ItemType itemType, int quantity) {
            ItemType = itemType;
            Quantity = quantity;
        }

        public Item(ItemType itemType, string ownerId, int quantity, ItemAvailability availabilityOption,
            string availabilityId) {
            ItemType = itemType;
            OwnerId = ownerId;

            Quantity = quantity;
            ItemAvailability = availabilityOption;
            AvailabilityId = availabilityId;
        }

        public Item(string dynamicItemType, string ownerId, int quantity, ItemAvailability availabilityOption,
            string availabilityId)
        {
            // The type is forced to DynamicItemType, and the actual kind travels in the
            // DynamicItemType string.
            ItemType = ItemType.DynamicItemType;
            OwnerId = ownerId;

            Quantity = quantity;
            ItemAvailability = availabilityOption;
            AvailabilityId = availabilityId;
            DynamicItemType = dynamicItemType;
        }

        /// <summary>
        /// Grouping key made from type (with a dynamic item's kind), owner, availability and
        /// availability id. Quantity is not part of it.
        /// </summary>
        public string Key() {
            // Null strings interpolate as empty, so Item(ItemType.Gems, 10) and
            // Item(ItemType.Gems, 99) produce the same key.
            return $"{ItemType}-{DynamicItemType}-{OwnerId}-{ItemAvailability}-{AvailabilityId}";
        }

        /// <summary>
        /// Each call builds a fresh PlayerItem from this item.
        /// </summary>
        public PlayerItem ToPlayerItem() {
            return new PlayerItem(this);
        }
    }
}

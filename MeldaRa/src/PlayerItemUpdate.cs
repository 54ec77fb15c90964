/*
 * Records one change to a player's item: the item, the kind of change and the quantity involved,
 * serialized through protobuf.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class PlayerItemUpdate
    {
        [ProtoMember(1)]
        public PlayerItemUpdateType PlayerItemUpdateType;

        [ProtoMember(2)]
        public PlayerItem PlayerItem;

        [ProtoMember(3)]
        public int UpdateQuantity;

        /// <summary>
        /// The parameterless constructor lets serializers build an instance before filling its
        /// fields.
        /// </summary>
        public PlayerItemUpdate()
        {

        }

        public PlayerItemUpdate(PlayerItem playerItem, PlayerItemUpdateType playerItemUpdateType, int updateQuantity)
        {
            PlayerItem = playerItem;
            PlayerItemUpdateType = playerItemUpdateType;
            UpdateQuantity = updateQuantity;
        }
    }
}

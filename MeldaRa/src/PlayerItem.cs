/*
 * A serializable inventory entry that is either a card or a currency item, tagged by
 * PlayerItemType, with a Key that identifies it by whichever payload it holds.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class PlayerItem
    {
        [ProtoMember(1)]
        public PlayerItemType PlayerItemType { get;  set; }

        [ProtoMember(2)]
        public Item Item;

        [ProtoMember(3)]
        public ClientCard ClientCard;

        [ProtoMember(4)]
        public string PlayerItemDefId;

        public PlayerItem()
        {
            
        }
        public PlayerItem(ClientCard card)
        {
            ClientCard = card;
            PlayerItemType = PlayerItemType.Card;
        }

        public PlayerItem(Item item)
        {
            Item = item;
            PlayerItemType = PlayerItemType.Currency;
        }

        public string Key()
        {
            // The key is the card id for cards and the item's own key for currency; any other type
            // throws.
            switch (PlayerItemType)
            {
                case PlayerItemType.Card:
                    return ClientCard.Id;

                case PlayerItemType.Currency:
                    return Item.Key();

                default:
                    throw new ApplicationException("Invalid PlayerItemType " + PlayerItemType);

            }
        }
    }
}

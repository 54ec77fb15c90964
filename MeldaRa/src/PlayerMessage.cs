/*
 * Serialized chat or notification message between players. It may carry a game invite or game
 * metadata, and the two constructors stamp SentAt from ClockProvider.Current.EpochTime, so a
 * substituted clock such as MockClockProvider shifts it. A static helper parses an item grant
 * encoded in the message text.
 */
using System;
using System.Linq;
using NodaTime;
using ProtoBuf;

namespace MeldaRa {
    [ProtoContract]
    [Serializable]
    public class PlayerMessage {
        [ProtoMember( 1 )]
        public PlayerMessageType PlayerMessageType;

        [ProtoMember( 2 )]
        public string From;

        [ProtoMember( 3 )]
        public string To;

        [ProtoMember( 4 )]
        public string Message;

        [ProtoMember( 5 )]
        public long SentAt;

        /// <summary>
        /// Built from a player id and a microsecond value.
        /// </summary>
        [ProtoMember( 6 )]
        public string Id; // playerId.micros  - only used to identify when the client ack's a message

        [ProtoMember( 7 )]
        public string PlayerMessageId; // server identifier for an idempotent message

        [ProtoMember( 8 )]
        public string FriendId;

        [ProtoMember( 9 )]
        public GameInvite GameInvite;

        [ProtoMember( 10 )]
        public GameMeta GameMeta;

        [ProtoMember( 11 )]
        public string ChatFrom; // for the server to put the sender

        [ProtoMember( 12 )]
        public string FromPortraitId;

        public PlayerMessage()
        {
        }

        public PlayerMessage( string from, string to, PlayerMessageType type ) {
            From = from;
            To = to;
            PlayerMessageType = type;
            SentAt = ClockProvider.Current.EpochTime;
        }

        public PlayerMessage( string from, string to, string message, PlayerMessageType type ) {
            From = from;
            To = to;
            Message = message;
            PlayerMessageType = type;
            SentAt = ClockProvider.Current.EpochTime;
        }

        /// <summary>
        /// Expects a colon-separated message of the form availabilityId:ItemType
        /// name:quantity:productId:displayName and fills the fields from those parts in order. The
        /// out values start as empty strings, and a fresh Item is always returned.
        /// </summary>
        public static Item SetupItemDetailsFromPlayerMessage( string message, out string iapProductId, out string displayName ) {
            var delimiter = ':';
            displayName = "";
            iapProductId = "";
            var itemObtained = new Item();
            try {
                var details = message.Split( delimiter );
                // Messages with three or fewer parts leave the item and out values untouched.
                if( details.Count() > 3 ) {
                    itemObtained.AvailabilityId = details[0];
                    itemObtained.ItemType = ( ItemType )Enum.Parse( typeof( ItemType ), details[1] );
                    itemObtained.Quantity = Convert.ToInt32( details[2] );
                    iapProductId = details[3];
                    displayName = details[4];
                }
            } catch( Exception ) {
            }

            return itemObtained;
        }
    }
}

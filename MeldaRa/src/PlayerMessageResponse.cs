/*
 * Serialized reply to a player message that reports the result, an error string, the message type
 * and a chat channel.
 */
using System;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class PlayerMessageResponse {
        [ProtoMember( 1 )]
        public PlayerMessageResult PlayerMessageResult;

        [ProtoMember( 2 )]
        public string Error;

        [ProtoMember( 3 )]
        public PlayerMessageType PlayerMessageType;

        [ProtoMember( 4 )]
        public string ChatChannel;

        public PlayerMessageResponse()
        {
        }

        /// <summary>
        /// ChatChannel is left unset by this constructor.
        /// </summary>
        public PlayerMessageResponse( PlayerMessageType playerMessageType, PlayerMessageResult playerMessageResult, string error ) {
            PlayerMessageType = playerMessageType;
            PlayerMessageResult = playerMessageResult;
            Error = error;
        }
    }
}

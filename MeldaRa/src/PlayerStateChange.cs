/*
 * Protobuf-net message that reports one player's PlayerGameState under an int id and a short
 * string id, with the nickname and portrait id of a connected player.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class PlayerStateChange
    {
        [ProtoMember(1)]
        public int PlayerId;

        [ProtoMember(2)]
        public PlayerGameState PlayerGameState;

        [ProtoMember(3)]
        public string ShortId;

        [ProtoMember(4)]
        public string ConnectedPlayerNickname;

        [ProtoMember(5)]
        public string ConnectedPlayerPortraitId;
    }
}

/*
 * Protobuf-serializable invite carrying game metadata and a join game stage.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class GameInvite
    {
        [ProtoMember(1)]
        public GameMeta GameMeta;
        [ProtoMember(2)]
        public JoinGameStage JoinGameStage;
    }
}

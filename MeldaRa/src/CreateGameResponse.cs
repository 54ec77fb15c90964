/*
 * Protobuf-serializable reply to game creation carrying a flow status and game metadata. The
 * parameterless constructor leaves both unset, and the other constructor fills both.
 */
using System;
using ProtoBuf;

namespace MeldaRa
{
    [Serializable]
    [ProtoContract]
    public class CreateGameResponse
    {
        [ProtoMember(1)]
        public GameFlowStatus Status;
        [ProtoMember(2)]
        public GameMeta GameMeta;
        
        public CreateGameResponse() {
        }

        public CreateGameResponse(GameMeta gameMeta, GameFlowStatus status) {
            Status = status;
            GameMeta = gameMeta;
        }
    }
}
